/*
 * Holds pre-order meal state that is shared through one lazily created instance, reached via
 * GetGlobalVariables.
 */
using System;

namespace DallaVex.Booking
{
    public class PreOrderMealGlobalVariables
    {
        public static PreOrderMealGlobalVariables GetGlobalVariables => globalVariables.Value;

        public PreOrderRequest PreOrderRequestSave { get; set; }

        public MealResponse EligiblePreOrderMealResponse { get; set; }

        public bool IsFromticket { get; set; }

        private static readonly Lazy<PreOrderMealGlobalVariables> globalVariables = new Lazy<PreOrderMealGlobalVariables>(() =>
        {
            return new PreOrderMealGlobalVariables();
        });

        /// <summary>
        /// Seeds both objects so callers can read their members without a null check. The
        /// constructor is public, so separate, unshared instances can still be made.
        /// </summary>
        public PreOrderMealGlobalVariables()
        {
            PreOrderRequestSave = new PreOrderRequest();
            EligiblePreOrderMealResponse = new MealResponse();
        }
    }
}
