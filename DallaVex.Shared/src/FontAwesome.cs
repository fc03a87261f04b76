/*
 * Holds single private-use Unicode characters, each named after an icon. Each one shows as that
 * icon only in a label whose font family is the icon font.
 */
namespace DallaVex.Shared
{
    /// <summary>
    /// Font Awesome 4 glyphs the views show as text (with the FontAwesome font family).
    /// </summary>
    public static class FontAwesome
    {
        /// <summary>
        /// The fields are public static and not readonly, so any code can reassign them at run
        /// time, and every later reader sees the new value. CheckSquare is the one name without the
        /// FA prefix, and names such as FApaypal and FAvisa must be written with their exact case.
        /// </summary>
        public static string CheckSquare = "\uf14a";
        public static string FAAmericanExpress = "\uf1f3";
        public static string FAAngleDown = "\uf107";
        public static string FAAngleLeft = "\uf104";
        public static string FAAngleRight = "\uf105";
        public static string FAAngleUp = "\uf106";
        public static string FABan = "\uf05e";
        public static string FACaretDown = "\uf0d7";
        public static string FACaretUp = "\uf0d8";
        public static string FACheck = "\uf00c";
        public static string FACheckCircleO = "\uf05d";
        public static string FAChevronCircleDown = "\uf13a";
        public static string FAChevronCircleLeft = "\uf137";
        public static string FAChevronCircleRight = "\uf138";
        public static string FAChevronCircleUp = "\uf139";
        public static string FAChevronDown = "\uf078";
        public static string FAChevronLeft = "\uf053";
        public static string FAChevronRight = "\uf054";
        public static string FACircle = "\uf111";
        public static string FACreditCard = "\uf09d";
        public static string FADinersClub = "\uf24c";
        public static string FAEnvelope = "\uf0e0";
        public static string FAExchange = "\uf0ec";
        public static string FALongArrowLeft = "\uf177";
        public static string FALongArrowRight = "\uf178";
        public static string FAMasterCard = "\uf1f1";
        public static string FAPauseCircle = "\uf28b";
        public static string FASquareO = "\uf096";
        public static string FAStreetView = "\uf21d";
        public static string FAUser = "\uf007";
        public static string FApaypal = "\uf1f4";
        public static string FAvisa = "\uf1f0";
    }
}
