/*
 * Keeps one shared, lazily created instance that holds the latest app version reply and whether an
 * update is recommended.
 */
using System;

namespace DallaVex.Models.Other
{
    public sealed class AboutGlobalVariables
    {
        /// <summary>
        /// Lazy's default mode builds the instance only once, even when several threads reach it
        /// first together.
        /// </summary>
        private static readonly Lazy<AboutGlobalVariables> globalVariables = new Lazy<AboutGlobalVariables>(() => new AboutGlobalVariables());
        private AboutGlobalVariables() { }

        public static AboutGlobalVariables GetGlobalVariablesInstance { get { return globalVariables.Value; } }

        public AppVersionResponse appVersionResponse { get; set; }
        public bool IsRecommendForUpdate { get; set; } = false;
    }
}
