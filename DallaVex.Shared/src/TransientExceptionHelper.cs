/*
 * Decides whether an exception is worth retrying: Refit API errors with gateway, server-error,
 * unavailable or timeout status, and HTTP request failures or cancellations.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Refit;

namespace DallaVex.Shared
{
    public class TransientExceptionHelper
    {
        private static readonly ISet<HttpStatusCode> TransientErrorStatusCodes = new HashSet<HttpStatusCode>()
        {
            HttpStatusCode.BadGateway,
            HttpStatusCode.GatewayTimeout,
            HttpStatusCode.InternalServerError,
            HttpStatusCode.ServiceUnavailable,
            HttpStatusCode.RequestTimeout
        };

        public static bool IsTransient(Exception exception)
        {
            if (exception is ApiException apiException)
            {
                return TransientErrorStatusCodes.Contains(apiException.StatusCode);
            }

            // Covers TaskCanceledException too, since it derives from OperationCanceledException;
            // null and any other type give false.
            return exception is System.Net.Http.HttpRequestException || exception is OperationCanceledException;
        }
    }
}
