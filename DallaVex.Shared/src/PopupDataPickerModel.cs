/*
 * Holds one generic picker entry that carries both telveRiaCode, as on CountryPhoneCode, and
 * ThreeDigitCountryCode, as on Nationality. Label simply returns Name.
 */
namespace DallaVex.Shared
{
    public class PopupDataPickerModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Label { get { return Name; } }
        public string NameEN { get; set; }
        public string Value { get; set; }
        public string telveRiaCode { get; set; }
        public string ThreeDigitCountryCode { get; set; }
    }
}
