/*
 * Describes one activity entry for a flyer, and every member is an auto-property whose name ends
 * in Field. Point and sector values are strings, so any arithmetic on them needs parsing first.
 * The four dates are non-nullable DateTime, so a date that is never set reads as
 * DateTime.MinValue.
 */
namespace DallaVex.Shared
{
    using System;

    public class ActivitySelroRia
    {
        public string actSeqField { get; set; }

        public string activity1Field { get; set; }

        public System.DateTime activityDateField { get; set; }

        public string awardPointsField { get; set; }

        public string classCodeField { get; set; }

        public string companyField { get; set; }

        public string definitionField { get; set; }

        public System.DateTime expireDateField { get; set; }

        public string flightNumberField { get; set; }

        public string flightSectorsField { get; set; }

        public string flownClassField { get; set; }

        public string flyerIdField { get; set; }

        public string operationTypeField { get; set; }

        public string redeemedPointsField { get; set; }

        public System.DateTime statementDateField { get; set; }

        public string statusField { get; set; }

        public string ticketnumberField { get; set; }

        public string tierPointsField { get; set; }

        public System.DateTime transactionDateField { get; set; }
    }
}
