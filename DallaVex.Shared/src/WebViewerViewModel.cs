/*
 * View model for a web viewer page that holds an instruction title, display flags, a toolbar icon
 * and a booking reference. Each property setter except BankUSSDPayOption stores its value and
 * calls BaseViewModel's SetPropertyChanged, even when the value has not changed.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Shared
{
	public class WebViewerViewModel : BaseViewModel
	{
		private string instructionTitle;

		private bool isInstruction;

		private bool isFromFloCash;

		public ICommand OnPayWithUSSDCommand { get; private set; }

		public string InstructionTitle
		{
			get
			{
				return instructionTitle;
			}
			set
			{
				instructionTitle = value;
				// The literal names passed here must match the property names exactly, or bound
				// views will miss the update.
				SetPropertyChanged("InstructionTitle");
			}
		}

		public bool IsInstruction
		{
			get
			{
				return isInstruction;
			}
			set
			{
				isInstruction = value;
				SetPropertyChanged("IsInstruction");
			}
		}

		public bool IsFromFloCash
		{
			get
			{
				return isFromFloCash;
			}
			set
			{
				isFromFloCash = value;
				SetPropertyChanged("IsFromFloCash");
			}
		}

		private bool _isPayWithUSSDAllowed;
		public bool IsPayWithUSSDAllowed
		{
			get
			{
				return _isPayWithUSSDAllowed;
			}
			set
			{
				_isPayWithUSSDAllowed = value;
				SetPropertyChanged("IsPayWithUSSDAllowed");
			}
		}

		private string toolBarIcon;
		public string ToolBarIcon
		{
			get
			{
				return toolBarIcon;
			}
			set
			{
				toolBarIcon = value;
				SetPropertyChanged("ToolBarIcon");
			}
		}

		/// <summary>
		/// This auto-property raises no change notification, so bindings keep its first value.
		/// </summary>
		public BankUSSDPayOption BankUSSDPayOption { get; set; }

		private string _pnr;
		public string pnr
		{
			get { return _pnr; }
			set
			{
				_pnr = value;
				SetPropertyChanged(nameof(pnr));
			}
		}

		public WebViewerViewModel()
		{
			// Assigning through the property rather than the field raises a ToolBarIcon
			// notification.
			ToolBarIcon = "home_selected";
		}
	}
}
