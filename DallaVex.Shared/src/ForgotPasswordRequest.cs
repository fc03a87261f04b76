/*
 * Defines two password-reset request shapes: one identifies the member by email, names and
 * birthdate, the other by flyer ID and email. Each carries a flag naming its reset mode.
 */
using System;

namespace DallaVex.Shared
{
    public class SelroriaResetPasswordRequestwithMembership
    {
        public string Email { get; set; }

        public string FirstName { get; set; }

        public string SureName { get; set; }

        public DateTime Birthdate { get; set; }

        public bool IsResetWithMemberShip { get; set; }
    }

    public class SelroriaResetPasswordRequestWithPassword
    {
        public string FlyerID { get; set; }

        public string Email { get; set; }

        public bool IsResetWithPassword { get; set; }
    }
}
