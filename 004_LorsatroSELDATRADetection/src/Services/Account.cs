/*
 * Holds the client's account state (key, type, status, registration data, trial state and service
 * credentials) and drives activation through the engine's service wrapper. The key and credentials
 * are loaded from the engine's user settings on construction, and the rest is refreshed by
 * RestoreState or after an activation. In those cases the wrapper's Connect result is copied into
 * the fields through UpdateInternalState, which raises AccountStateChanged when type or status
 * changes. Starter and trial activation share one sequence: refuse while an activation is in
 * progress, check the request makes sense, validate key and post code, ask the host for missing
 * data through an event, recheck, then call the service.
 */
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Detection.Domain;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.SELDATRA.Internal;
using Lorsatro.Logging;
using Log = Lorsatro.SELDATRA.Infrastructure.Log;

namespace Lorsatro.SELDATRA.Detection.Services
{
    [Guid("2848d180-c806-4ad7-a826-a5d4eab19c57")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Account : IAccount
    {
        /// <summary>
        /// Source of user settings, the service wrapper, the error manager and host events for
        /// every member of this class.
        /// </summary>
        private readonly DetectionEngine _engine;
        private ZalvatroCredentials _credentials;
        private AccountData _data;
        private string _key;
        private AccountStatus _status;
        private TrialAccountState _trialState;
        private AccountType _type;

        /// <summary>
        /// Copied from each Connect result; CanActivateTrialAccount refuses while it is false, and
        /// it stays false until a Connect has run.
        /// </summary>
        private bool _allowTrialActivation;

        /// <summary>
        /// Key and credentials come from user settings; type and status keep their default values
        /// until RestoreState or an activation updates them.
        /// </summary>
        internal Account(DetectionEngine engine)
        {
            _engine = engine.NotNull();
            _credentials = this.InitCredentials();
            _key = _engine.UserSettings.AccountKey;
            _data = new AccountData();
            _trialState = new TrialAccountState();
        }

        /// <summary>
        /// Same as the constructor but with type and status set explicitly to Undefined and
        /// NotCreated.
        /// </summary>
        internal static Account CreateUnitializedAccount(DetectionEngine engine)
        {
            return new Account(engine) { _type = AccountType.Undefined, _status = AccountStatus.NotCreated };
        }

        private ErrorManager ErrorManager
        {
            get
            {
                return _engine.ErrorManager;
            }
        }

        private ServiceWrapper Wrapper
        {
            get
            {
                return _engine.Wrapper;
            }
        }

        /// <summary>
        /// Reconnects with the stored credentials and does nothing when no domain is stored. Any
        /// exception is logged and leaves the account Disabled with type Undefined, set directly
        /// without raising AccountStateChanged.
        /// </summary>
        public void RestoreState()
        {
            try
            {
                // Reads the stored domain, user id and password through the internal credentials
                // interface.
                var internalCredentials = (IInternalZalvatroCredentials)this._credentials;
                if (!string.IsNullOrEmpty(internalCredentials.Domain))
                {
                    var status = this.Wrapper.Connect(
                        internalCredentials.Domain, internalCredentials.UserId, internalCredentials.Password, this._key);

                    // Only initialised credentials returned by the service overwrite the saved
                    // settings; the in-memory _credentials object is not rebuilt here.
                    if (status.Credentials.IsInitialised)
                    {
                        this.StoreCredentials(
                            new AccountActivation()
                            {
                                AccountStatus = status.AccountState.Status,
                                AccountType = status.AccountState.Type,
                                ZalvatroDomain = status.Credentials.Domain,
                                ZalvatroUserId = status.Credentials.UserId,
                                ZalvatroPassword = status.Credentials.Password
                            });
                    }

                    // The trial flag and the account state are updated even when no credentials
                    // came back.
                    this._allowTrialActivation = status.AllowTrialActivation;
                    this.UpdateInternalState(status.AccountState);
                }
            }
            catch (Exception e)
            {
                Log.Default.Error(e);
                this._status = AccountStatus.Disabled;
                this._type = AccountType.Undefined;
            }
        }

        /// <summary>
        /// A key is usable when it has at least one non-whitespace character; null, "" and "   "
        /// are all rejected.
        /// </summary>
        internal static bool CheckAccountKey(string key)
        {
            return !string.IsNullOrWhiteSpace(key);
        }

        /// <summary>
        /// Returns true only when nothing stands in the way of a starter activation. Trial and Full
        /// accounts are refused with an error notification. isAlreadyActivated becomes true solely
        /// for an active Starter account, so the caller can report success without a new service
        /// call.
        /// </summary>
        private bool CanActivateStarterAccount(ref bool isAlreadyActivated)
        {
            if (this.Type == AccountType.Trial)
            {
                this.ErrorManager.Notify(ErrorCodes.AccountAlreadyActivated, "Compte \"découverte\" déjà activé ou en cours d'activation");

                isAlreadyActivated = false;
                return false;
            }

            if (this.Type == AccountType.Full)
            {
                this.ErrorManager.Notify(ErrorCodes.AccountAlreadyActivated, "Compte \"client\" déjà activé ou en cours d'activation");

                isAlreadyActivated = false;
                return false;
            }

            if (this.Type == AccountType.Starter && this.Status == AccountStatus.Active)
            {
                isAlreadyActivated = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// The key must pass CheckAccountKey and the post code must contain five consecutive
        /// digits. The pattern is not anchored, so "75001" and "F-75001" both pass while "7500"
        /// fails. invalidData names the first failing field.
        /// </summary>
        private bool CheckDataForStarterAccount(out string invalidData)
        {
            if (!CheckAccountKey(this.Key))
            {
                invalidData = "Key";
                return false;
            }

            if (!Regex.IsMatch(this.Data.PostCode, @"\d{5}"))
            {
                invalidData = "PostCode";
                return false;
            }

            invalidData = null;
            return true;
        }

        /// <summary>
        /// Applies the same key and post code rules as the starter check.
        /// </summary>
        private bool CheckDataForTrialAccount(out string invalidData)
        {
            if (!CheckAccountKey(this.Key))
            {
                invalidData = "Key";
                return false;
            }

            if (!Regex.IsMatch(this.Data.PostCode, @"\d{5}"))
            {
                invalidData = "PostCode";
                return false;
            }

            invalidData = null;
            return true;
        }

        /// <summary>
        /// Builds credentials bound to this account, filled from user settings only when a domain
        /// is stored; otherwise they stay as the ZalvatroCredentials constructor leaves them.
        /// </summary>
        private ZalvatroCredentials InitCredentials()
        {
            ZalvatroCredentials credentials = new ZalvatroCredentials(this);

            var userSettings = this._engine.UserSettings;
            if (!string.IsNullOrEmpty(userSettings.ZalvatroAccount))
            {
                credentials.SetCredentials(
                    userSettings.ZalvatroAccount,
                    userSettings.ZalvatroUserId,
                    userSettings.ZalvatroPassword);
            }

            return credentials;
        }

        /// <summary>
        /// Raise the AccountStateChanged event
        /// </summary>
        private void RaiseAccountStateChanged()
        {
            // The event field is null when no handler is attached.
            if (this.AccountStateChanged != null)
            {
                this.AccountStateChanged();
            }
        }

        /// <summary>
        /// Writes the activation's domain, user id and password to user settings and saves them at
        /// once; account status and type are not stored.
        /// </summary>
        private void StoreCredentials(AccountActivation activation)
        {
            this._engine.UserSettings.ZalvatroAccount = activation.ZalvatroDomain;
            this._engine.UserSettings.ZalvatroUserId = activation.ZalvatroUserId;
            this._engine.UserSettings.ZalvatroPassword = activation.ZalvatroPassword;
            this._engine.UserSettings.Save();
        }

        private void StoreCurrentKey()
        {
            this._engine.UserSettings.AccountKey = this.Key;
            this._engine.UserSettings.Save();
        }

        /// <summary>
        /// The change test runs before the fields are overwritten, so the event fires only when
        /// type or status actually differs. Key, data and trial state are replaced from the service
        /// state in every case, and the key is assigned to the field without being saved.
        /// </summary>
        private void UpdateInternalState(AccountState state)
        {
            var raiseEvent = state.Type != this.Type || state.Status != this.Status;
            this._key = state.Key;
            this._type = state.Type;
            this._status = state.Status;
            this._data = state.Data;
            this._trialState = state.Trial;
            if (raiseEvent)
            {
                this.RaiseAccountStateChanged();
            }
        }

        /// <summary>
        /// Sets type and status and always raises AccountStateChanged, even if neither changed.
        /// </summary>
        private void UpdateInternalState(AccountType accountType, AccountStatus accountStatus)
        {
            this._type = accountType;
            this._status = accountStatus;
            this.RaiseAccountStateChanged();
        }

        public IAccountData Data
        {
            get
            {
                return this._data;
            }
        }

        public string Key
        {
            get
            {
                return this._key;
            }
            // Every assignment persists the key to user settings, so a key given by the caller or
            // by the data event is kept across restarts.
            private set
            {
                this._key = value;
                this.StoreCurrentKey();
            }
        }

        public AccountStatus Status
        {
            get
            {
                return this._status;
            }
        }

        public Lorsatro.SELDATRA.API.Detection.IZalvatroCredentials Credentials
        {
            get
            {
                return this._credentials;
            }
        }

        public ITrialAccountState Trial
        {
            get
            {
                return this._trialState;
            }
        }

        public AccountType Type
        {
            get
            {
                return this._type;
            }
        }

        /// <summary>
        /// Returns false on refusal or invalid data, and true when the request was handed to the
        /// service or the account is already an active Starter. A non-blank key argument is stored
        /// before the relevance check, so it is kept even when activation is refused. The service
        /// call is asynchronous: true means it was started, and the account changes only later in
        /// the callback.
        /// </summary>
        public bool ActivateStarterAccount(string accountKey)
        {
            // Reentrancy check
            if (this.Wrapper.AccountActivationInProgress)
            {
                Log.Default.Warning("Account activation already in progress, disabling current call: ActivateStarterAccount");
                this.ErrorManager.Notify(ErrorCodes.OperationInProgress, "Operation already in progress");
                return false;
            }

            Log.Default.Info("Activate STARTER account");
            if (CheckAccountKey(accountKey))
            {
                Log.Default.Debug("Storing provided key");
                this.Key = accountKey;
            }

            // Check that a call is relevant
            bool isAlreadyActivated = false;
            if (!this.CanActivateStarterAccount(ref isAlreadyActivated))
            {
                return isAlreadyActivated;
            }

            // Check data
            string invalidData;
            if (!this.CheckDataForStarterAccount(out invalidData))
            {
                Log.Default.Warning("Unable to activate STARTER account, missing or invalid data: [{0}]", invalidData);

                // Ask for key
                var key = this.Key;
                // The host may supply the key through the ref parameter and the data through the
                // IAccountData object; the returned key is stored whatever it contains.
                this._engine.Events.OnAccountDataRequired(AccountType.Starter, ref key, this.Data);
                Log.Default.Debug("Key provided by event");
                this.Key = key;

                // Check data
                if (!this.CheckDataForStarterAccount(out invalidData))
                {
                    Log.Default.Warning("Unable to activate STARTER account, missing or invalid data: [{0}]", invalidData);
                    this.ErrorManager.Notify(ErrorCodes.InvalidOrMissingData, string.Format("Donnée manquante ou invalide: [{0}]", invalidData));
                    return false;
                }
            }

            // Async call to service
            Wrapper.ActivateStarterAccountAsync(Key, _data, activation =>
            {
                // A result that is not Active leaves the account unchanged. For an Active one the
                // order matters: Connect uses the new credentials, its state updates the fields,
                // the credentials are saved to settings, and InitCredentials then reads them back
                // from those settings.
                if (activation.AccountStatus == AccountStatus.Active)
                {
                    var status = this._engine.Wrapper.Connect(
                        activation.ZalvatroDomain, activation.ZalvatroUserId, activation.ZalvatroPassword, this.Key);
                    this.UpdateInternalState(status.AccountState);
                    this.StoreCredentials(activation);
                    this._allowTrialActivation = status.AllowTrialActivation;
                    this._credentials = this.InitCredentials();
                }
            });

            return true;
        }

        /// <summary>
        /// Status becomes Disabled only if the service confirms, but AccountStateChanged is raised
        /// either way.
        /// </summary>
        public bool DisableAccount()
        {
            bool result = this.Wrapper.DisableAccount();
            if (result)
            {
                this._status = AccountStatus.Disabled;
            }

            RaiseAccountStateChanged();
            return result;
        }

        /// <summary>
        /// Follows the same sequence as ActivateStarterAccount, except that no key is passed in.
        /// The service call is synchronous, and its result is applied whatever status it carries.
        /// </summary>
        public bool ActivateTrialAccount()
        {
            // Reentrancy check
            if (this.Wrapper.AccountActivationInProgress)
            {
                Log.Default.Warning("Account activation already in progress, disabling current call: ActivateStarterAccount");
                this.ErrorManager.Notify(ErrorCodes.OperationInProgress, "Operation already in progress");
                return false;
            }

            Log.Default.Info("Activate TRIAL account");

            // Check that a call is relevant
            bool isAlreadyActivated = false;
            if (!this.CanActivateTrialAccount(ref isAlreadyActivated))
            {
                return isAlreadyActivated;
            }

            // Check data
            string invalidData;
            if (!this.CheckDataForTrialAccount(out invalidData))
            {
                // Ask for key
                var key = this.Key;
                this._engine.Events.OnAccountDataRequired(AccountType.Trial, ref key, this.Data);
                this.Key = key;
                this.StoreCurrentKey();

                // Check data
                if (!this.CheckDataForTrialAccount(out invalidData))
                {
                    this.ErrorManager.Notify(ErrorCodes.InvalidOrMissingData, string.Format("Donnée manquante ou invalide : [{0}]", invalidData));
                    return false;
                }
            }

            // Call and wait for service
            AccountActivation activation = this.Wrapper.ActivateTrialAccount(this.Key, this._data);
            var status = this._engine.Wrapper.Connect(
                activation.ZalvatroDomain, activation.ZalvatroUserId, activation.ZalvatroPassword, this.Key);
            this.UpdateInternalState(status.AccountState);
            this.StoreCredentials(activation);
            this._allowTrialActivation = status.AllowTrialActivation;
            this._credentials = this.InitCredentials();

            return true;
        }

        /// <summary>
        /// Verifies the credentials first and reports bad credentials without changing anything. A
        /// refusal to store them throws into the catch, which reports a connection failure. On
        /// success the credentials are saved, the account becomes Full and Active, and a last
        /// Connect refreshes the trial flag. An exception in that last step still returns false
        /// after settings and state were updated.
        /// </summary>
        public bool SetFullAccountCredentials(string domain, string userId, string password)
        {
            try
            {
                if (!this.Wrapper.CheckFullAccountCredentials(domain, userId, password))
                {
                    this.ErrorManager.Notify(
                        ErrorCodes.AccountBadCredentials,
                        "Votre identification a échoué. veuillez vérifier vos paramètres de compte client.");
                    return false;
                }

                if (!this.Wrapper.SetFullAccountCredentials(domain, userId, password))
                {
                    throw new Exception();
                }

                // Update UserSettings
                this._credentials.SetCredentials(domain, userId, password);
                var settings = this._engine.UserSettings;
                settings.ZalvatroAccount = domain;
                settings.ZalvatroUserId = userId;
                settings.ZalvatroPassword = password;
                settings.Save();

                // Update my state
                this.UpdateInternalState(AccountType.Full, AccountStatus.Active);

                // Get new parameters
                var status = this._engine.Wrapper.Connect(domain, userId, password, this.Key);
                this._allowTrialActivation = status.AllowTrialActivation;

                return true;
            }
            catch
            {
                this.ErrorManager.Notify(
                    ErrorCodes.AccountBadCredentials,
                    "Echec de la connexion au serveur");
                return false;
            }
        }

        /// <summary>
        /// Refusals are checked in order, and each one that refuses notifies the error manager with
        /// its own code: Undefined type, disabled Trial, trial already used according to the hidden
        /// settings, Full type, and trial not allowed by the last Connect. Only an active Trial
        /// account sets isAlreadyActivated to true, and it does so without a notification. For
        /// example, an Undefined account is refused as not created even when the trial flag is set.
        /// </summary>
        public bool CanActivateTrialAccount(ref bool isAlreadyActivated)
        {
            if (this.Type == AccountType.Undefined)
            {
                this.ErrorManager.Notify(ErrorCodes.AccountStarterNotCreated, "Compte suggestif non activé");
                isAlreadyActivated = false;
                return false;
            }

            if (this.Type == AccountType.Trial && this.Status == AccountStatus.Disabled)
            {
                this.ErrorManager.Notify(ErrorCodes.AccountDisabled, "Compte désactivé");
                isAlreadyActivated = false;
                return false;
            }

            // The user settings object is cast to the hidden configuration interface; the cast
            // throws if it does not implement it.
            var hiddenConfig = (Lorsatro.SELDATRA.Configuration.IDetectionHiddenConfig)this._engine.UserSettings;
            if (hiddenConfig.TrialAccountAlreadyActivated)
            {
                this.ErrorManager.Notify(ErrorCodes.AccountExpired, "Compte suggestif expiré");
                isAlreadyActivated = false;
                return false;
            }

            if (this.Type == AccountType.Full)
            {
                this.ErrorManager.Notify(ErrorCodes.AccountAlreadyActivated, "Compte \"client\" déjà activé ou en cours d'activation");

                isAlreadyActivated = false;
                return false;
            }

            if (!_allowTrialActivation)
            {
                this.ErrorManager.Notify(ErrorCodes.FeatureNotAvailable, "Activation non disponible");

                isAlreadyActivated = false;
                return false;
            }

            if (this.Type == AccountType.Trial && this.Status == AccountStatus.Active)
            {
                isAlreadyActivated = true;
                return false;
            }

            return true;
        }

        #region Extensions

        /// <summary>
        /// Raised with no arguments after a state update; being internal, it can be subscribed to
        /// only from this assembly.
        /// </summary>
        internal event SimpleEventHandler AccountStateChanged;

        #endregion
    }
}
