/*
 * A modal dialog lets the user choose or type a program path, shows its computed hash, and sends
 * that path and hash to the white or black access list through the WCF client. The constructor
 * builds the view with itself as the data context and shows it modally, so it only returns after
 * the window is closed. Setting ExecutablePath validates the path, hashes an existing file into
 * _executableHash and fills the hash type and hex text. The validators also write the entered type
 * and bytes back into _executableHash, and that object is what gets sent. IsAddButtonEnabled
 * reruns all three validators on every read.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using Prism.Commands;
using SandboxUI.Views;
using SwsCommon;
using SwsCommon.DataContracts;
using SwsCommon.Interfaces;
using SwsCommonUI.Extensions;
using SwsCommonUI.Tools;
using SwsCommonUI.ViewModels;
using SwsModelsUI.Abstractions;
using SwsModelsUI.Models;
using SwsWcfClients;
using SwsWcfClients.SwsAccessListsServiceReference;
using SwsAccessListTypes = SwsCommon.SwsAccessListTypes;
using SwsSupportedHashTypes = SwsCommon.Interfaces.SwsSupportedHashTypes;

namespace SandboxUI.ViewModels
{
	internal class SwsAddProgramInAccessListViewModel : ViewModelBase
	{
		/// <summary>
		/// A path of three characters or fewer, such as "a.b", fails validation and shows no error
		/// message.
		/// </summary>
		private const           int                         MinPathLength = 3;

		private readonly ISwsNotifierVM                    _swsNotifier;
		private readonly ILogger                           _logger;
		private readonly SwsWcfAccessListsClient           _swsWcfAccessListsClient;
		private readonly SwsAccessListTypes                _swsAccessListType;
		private readonly ISwsFileHasher                    _swsFileHasher;
		/// <summary>
		/// Called with true after ShowDialog returns, and also by the add and cancel handlers just
		/// before they close the window, so the parent is notified twice in those cases.
		/// </summary>
		private readonly Action<bool>                      _actionOfParentVmViewModel;
		private readonly SwsAddProgramInAccessListControl  _swsAddProgramInAccessListsView;

		private ICommand _addProgramInListCommand;
		private ICommand _closeAddProgramWindowCommand;
		private ICommand _openFileDialogCommand;

		private string           _executablePath;
		private string           _typeOfHash;
		private string           _hashString;
		/// <summary>
		/// Holds the hash that gets sent: set by hashing, then updated by the hash type and hash
		/// value validators from what the user typed.
		/// </summary>
		private SwsCommon.DataContracts.SwsHash _executableHash;

		public string AccessListsAddProgramInListButton => Properties.Resources.AccessListsAddProgramInListButtonLabel;
		public string AccessListsCancelButtonLabel      => Properties.Resources.AccessListsCancelButtonLabel;
		public string AccessListsExecutablePathLabel    => Properties.Resources.AccessListsExecutablePathLabel;
		public string AccessListsTypeOfHashLabel        => Properties.Resources.AccessListsTypeOfHashLabel;
		public string AccessListsHashLabel              => Properties.Resources.AccessListsHashLabel;

		public SwsAddProgramInAccessListViewModel(Action<bool>             actionOfParentVmViewModel,
												  ISwsNotifierVM           swsNotifierVM,
		                                          ILogger                  logger,
												  SwsWcfAccessListsClient  swsWcfAccessListsClient,
		                                          SwsAccessListTypes       swsAccessListType,		                                          
		                                          ISwsFileHasher           swsFileHasher)
		{
			_swsNotifier               = swsNotifierVM;			
			_logger                    = logger;
			_swsWcfAccessListsClient   = swsWcfAccessListsClient;			
			_swsAccessListType         = swsAccessListType;
			_swsFileHasher             = swsFileHasher;
			_actionOfParentVmViewModel = actionOfParentVmViewModel;
			var mainWindow             = Application.Current.MainWindow;
			_swsAddProgramInAccessListsView = new SwsAddProgramInAccessListControl
			{
				DataContext = this,
				Owner       =  mainWindow
			};			

			_swsAddProgramInAccessListsView.SetToCenterOwner(mainWindow);

			// Blocks here until the window closes. Every command handler runs while the
			// constructor is still waiting on this call.
			_swsAddProgramInAccessListsView.ShowDialog();
			_actionOfParentVmViewModel?.Invoke(true);
		}
		#region AddProgramInListCommand

		public ICommand AddProgramInListCommand
		{
			get
			{
				// A new command is created on each read of the getter. The can-execute source is a
				// constant true.
				_addProgramInListCommand = new DelegateCommand(async () => await OnAddProgramInListAsync(), () => true).ObservesCanExecute(() => AddProgramInListCanExecute);
				return _addProgramInListCommand;
			}
		}

		public bool AddProgramInListCanExecute => true;

		/// <summary>
		/// Runs synchronously because nothing in it is awaited. A list type other than White or
		/// Black sends nothing. The window closes whether or not the request succeeded.
		/// </summary>
		private async Task OnAddProgramInListAsync()
		{
			try
			{
				switch (_swsAccessListType)
				{
					case SwsAccessListTypes.White:
						_swsWcfAccessListsClient.AddProgramInWhiteList(new AddProgramInWhiteListRequest()
						{
							ExecutablePath = ExecutablePath,
							ExecutableHash = Mappers.ModelToWcfHashMapper.Map<SwsWcfClients.SwsAccessListsServiceReference.SwsHash>(_executableHash)
						});
						break;
					case SwsAccessListTypes.Black:
						_swsWcfAccessListsClient.AddProgramInBlackList(new AddProgramInBlackListRequest()
						{
							ExecutablePath = ExecutablePath,
							ExecutableHash = Mappers.ModelToWcfHashMapper.Map<SwsWcfClients.SwsAccessListsServiceReference.SwsHash>(_executableHash)
						});
						break;
				}
			}
			catch (Exception)
			{
				// The failure is only reported to the user. Control then falls through to the same
				// callback and close as on success.
				_swsNotifier.ShowNotify(new SwsSystemNotificationModel { NotificationMessage = Properties.Resources.AccessListsAddProgramButtonError, NotificationType = SwsNotificationTypes.Error });
			}
			
			_actionOfParentVmViewModel?.Invoke(true);
			_swsAddProgramInAccessListsView.Close();			
		}
		#endregion

		#region CloseAddProgramWindowCommand
		public ICommand CloseAddProgramWindowCommand
		{
			get
			{
				_closeAddProgramWindowCommand = new RelayCommand(p => true, c => CloseAddProgramWindowMethod());
				return _closeAddProgramWindowCommand;
			}
		}
		/// <summary>
		/// Closes without sending anything. The parent callback still fires.
		/// </summary>
		private void CloseAddProgramWindowMethod()
		{
			_actionOfParentVmViewModel?.Invoke(true);
			_swsAddProgramInAccessListsView.Close();
		}
		#endregion

		#region OpenFileDialogCommand
		public ICommand OpenFileDialogCommand
		{
			get
			{
				_openFileDialogCommand = new RelayCommand(p => true, c => OpenFileDialogMethod());
				return _openFileDialogCommand;
			}
		}
		private void OpenFileDialogMethod()
		{
			// The filter offers the same three extensions that ValidatePreparing accepts, so a
			// chosen file passes the extension check.
			var openFileDialog = new OpenFileDialog
			{
				Filter = "All supported (EXE;BAT;CMD)|*.exe;*.bat;*.cmd|" +
				          "Executable Files (EXE)|*.exe|" +
				          "Batch file (BAT)|*.bat|" +
				          "Batch file (CMD)|*.cmd"
			};

			// If the dialog is cancelled, the path is left unchanged. Otherwise the setter runs
			// validation and hashing.
			if (openFileDialog.ShowDialog() == true)
			{
				ExecutablePath = openFileDialog.FileName;
			}
		}
		#endregion

		#region ExecutablePath

		public string ExecutablePath
		{
			get => _executablePath;
			set
			{
				_executablePath = value;
				OnPropertyChanged();
				OnPropertyChanged(nameof(IsExecutableHashEnabled));
				// Validation runs first, so the file-not-found or extension error is set before
				// any hashing attempt.
				ValidatePreparing();
				// Validation runs before hashing, so the hash fields are refreshed by
				// CalculateHashForExistProgram, and IsAddButtonEnabled after both.
				CalculateHashForExistProgram();
				OnPropertyChanged(nameof(IsAddButtonEnabled));
			}
		}

		private bool ValidatePreparing()
		{
			// An empty or too-short path clears the error rather than showing one. It still
			// returns false, which keeps the add button disabled.
			if (string.IsNullOrWhiteSpace(ExecutablePath) || ExecutablePath?.Length <= MinPathLength)
			{
				SetErrorForProperty(nameof(ExecutablePath), null);
				return false;
			}

			var supportedExtensions = new[]{ ".exe", ".bat", ".cmd" };
			// Lowercasing lets "APP.EXE" match ".exe". A path with no extension yields an empty
			// string, which is rejected.
			var extension           = Path.GetExtension(ExecutablePath).ToLower();			

			if (!supportedExtensions.Contains(extension))
			{
				SetErrorForProperty(nameof(ExecutablePath), Properties.Resources.SessionValidationPreparingIncorrectApplicationsExtension);
				return false;
			}

			// Existence is checked only after the extension. A missing "x.exe" therefore gets the
			// not-found message, while a missing "x.txt" gets the extension message.
			if (!IsExecutableHashEnabled)
			{
				SetErrorForProperty(nameof(ExecutablePath), Properties.Resources.SessionValidationPreparingApplicationIsNotFound);
				return false;
			}

			SetErrorForProperty(nameof(ExecutablePath), null);
			return true;
		}

		#endregion
		#region IsExecutableHashEnabled

		public bool IsExecutableHashEnabled
		{
			// File.Exists returns false for null, empty or invalid paths rather than throwing.
			get => File.Exists(ExecutablePath);
		}

		#endregion
		#region TypeOfHash

		public string TypeOfHash
		{
			get => _typeOfHash;
			set
			{
				_typeOfHash = value;
				OnPropertyChanged();
				// Typed text is validated against SHA256 and, if it matches, written into
				// _executableHash.Type.
				ValidateHashTypePreparing();
				OnPropertyChanged(nameof(IsAddButtonEnabled));
			}
		}

		#endregion

		#region HashString

		public string HashString
		{
			get => _hashString;
			set
			{
				_hashString = value;
				OnPropertyChanged();
				// A valid edit replaces the bytes in _executableHash, so a manually pasted hash
				// overrides the computed one.
				ValidateHashValuePreparing();				
				OnPropertyChanged(nameof(IsAddButtonEnabled));
			}
		}

		#endregion
		/// <summary>
		/// Does nothing when the file is missing, so earlier hash fields remain. The backing fields
		/// are written directly to skip the setters' validation, and change notifications are
		/// raised afterwards.
		/// </summary>
		private void CalculateHashForExistProgram()
		{
			if (File.Exists(ExecutablePath))
			{
				try
				{
					_executableHash = _swsFileHasher.CalculateHashForFile(ExecutablePath);
					_typeOfHash     = _executableHash.Type.ToString();						

					// Each byte becomes two lowercase hex digits: 0x0A gives "0a", so a 32-byte
					// hash gives 64 characters.
					var sb = new StringBuilder(_executableHash.HashValue.Length * 2);
					foreach (byte b in _executableHash.HashValue)
					{
						sb.AppendFormat("{0:x2}", b);
					}

					_hashString = sb.ToString();					
				}
				catch (Exception)
				{
					_executableHash = null;
					// On failure, both text fields are cleared, so the type and value validators
					// fail and the add button stays disabled.
					_typeOfHash     = _hashString = null;
					_swsNotifier.ShowNotify(new SwsSystemNotificationModel { NotificationMessage = Properties.Resources.AccessListsCalculateHashError, NotificationType = SwsNotificationTypes.Error });
				}

				// Raised even when hashing failed, so the view shows the cleared fields.
				OnPropertyChanged(nameof(TypeOfHash));
				OnPropertyChanged(nameof(HashString));
				OnPropertyChanged(nameof(IsAddButtonEnabled));
			}			
		}

		private bool ValidateHashValuePreparing()
		{
			if (string.IsNullOrWhiteSpace(HashString))
			{
				// Reports the current length, 0 when null, together with the current type name in
				// the message.
				SetErrorForProperty(nameof(HashString), string.Format(Properties.Resources.AccessListsHashValueLengthValidationPreparing, _hashString?.Length ?? 0, _typeOfHash));
				return false;
			}

			// 64 hex characters encode the 32 bytes of a SHA-256 hash.
			const int hashLength = 64;

			var hashValueLength = _hashString.Length;

			if (hashValueLength != hashLength)
			{
				SetErrorForProperty(nameof(HashString), string.Format(Properties.Resources.AccessListsHashValueLengthValidationPreparing, hashValueLength, _typeOfHash));
				return false;
			}
			const string hexValues = "0123456789ABCDEF";

			// Uppercasing only for the check lets the lowercase text produced by hashing pass
			// against the uppercase digit set.
			var hashStringUpper = _hashString.ToUpper();
			foreach (var symbol in hashStringUpper)
			{
				if (!hexValues.Contains(symbol))
				{
					SetErrorForProperty(nameof(HashString), Properties.Resources.AccessListsHashValueHexValidationPreparing);
					return false;
				}
			}

			// Pairs of characters are parsed as base-16 bytes: "0a1F" gives 0x0A and 0x1F.
			var resultArray = new byte[hashValueLength / 2];
			for (var i = 0; i < hashValueLength; i += 2)
			{
				resultArray[i / 2] = Convert.ToByte(_hashString.Substring(i, 2), 16);
			}

			_executableHash.HashValue = resultArray;

			SetErrorForProperty(nameof(HashString), null);
			return true;
		}

		private bool ValidateHashTypePreparing()
		{
			// Comparison is case-insensitive on the entered text; only SHA256 is accepted, and a
			// null _typeOfHash is not.
			if (_typeOfHash?.ToUpper() != SwsSupportedHashTypes.SHA256.ToString())
			{
				SetErrorForProperty(nameof(TypeOfHash), Properties.Resources.AccessListsHashTypeValidationPreparing);
				return false;
			}

			// Normalises any accepted spelling, such as "sha256", to the enum value.
			_executableHash.Type = SwsSupportedHashTypes.SHA256;

			SetErrorForProperty(nameof(TypeOfHash), null);
			return true;
		}

		#region IsAddButtonEnabled

		/// <summary>
		/// Stops at the first failing validator. The later validators then do not run, so their
		/// previous error messages and hash writes stay as they were.
		/// </summary>
		public bool IsAddButtonEnabled
		{
			get
			{
				if(!ValidatePreparing())
					return false;

				if (!ValidateHashTypePreparing())
					return false;

				if (!ValidateHashValuePreparing())
					return false;
				
				return true;
			}
		}

		#endregion
	}
}
