using System.Reflection;
using SwsCommonUI.ViewModels;
using SwsModelsUI.Abstractions;

namespace SandboxUI.ViewModels
{
	public class SwsAboutViewModel : ViewModelBase, IMenuItemOrTabPageVM
	{
	    private readonly ISwsNotifierVM _swsNotifier;
		private string _programVersion;

		// текст из словаря
		public string Title => Properties.Resources.AboutTabTitle;
		/// <summary>
		/// Identifies this view model as the About page, the one the tray's About command selects
		/// in the main window.
		/// </summary>
		public SwsHeaderType HeaderType => SwsHeaderType.About;

		public string Copyright => Properties.Resources.AboutTabCopyright;
	    public string LegalNotice => Properties.Resources.AboutTabLegalNotice;
	    public string ProgramName => Properties.Resources.AboutTabProgramName;
	    public string ProgramVersion
		{
			get => _programVersion;
		    set 
		    {
		        _programVersion = value;
		        OnPropertyChanged(nameof(ProgramVersion));
            }
		}

		public SwsAboutViewModel(ISwsNotifierVM swsNotifier)
        {
            _swsNotifier = swsNotifier;

			// взять версию сборки 
			// Reads the version of the assembly holding this type, so it reflects the build of
			// this assembly and not of the host executable.
			ProgramVersion = typeof(SwsAboutViewModel).Assembly.GetName().Version.ToString();
        }
	}
}
