namespace DallaVex.Shared.ViewModels
{
    /// <summary>
    /// View model of the PlusGrade web page: the busy state and the callback told when the
    /// PlusGrade offer is done.
    /// </summary>
    public class PlusGradeWebViewViewModel : BaseViewModel
    {
        public System.Action<bool> PlusGradeConfig { get; set; }
    }
}
