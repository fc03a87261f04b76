/*
 * Holds one lazily created, process-wide instance that keeps an HTTP response body as text. The
 * constructor is private, so GetGlobalVariablesInstance is the only way to reach the instance, and
 * every caller shares the same HttpResponseResultBody.
 */
using System;

namespace DallaVex.Shared
{
    public sealed class SharedGlobalVariables
    {
        SharedGlobalVariables()
        {
        }
        static readonly Lazy<SharedGlobalVariables> globalVariables = new Lazy<SharedGlobalVariables>(() =>
        {
            return new SharedGlobalVariables();
        });

        public static SharedGlobalVariables GetGlobalVariablesInstance
        {
            get
            {
                return globalVariables.Value;
            }
        }

        public string HttpResponseResultBody { get; set; }
    }
}
