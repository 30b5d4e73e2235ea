/*
 * Holds eight account and contact details as strings for COM callers. Every field starts as an
 * empty string and every setter turns null into an empty string, so no property returns null.
 * ToString joins all eight values into one labelled line for display or logging.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("56b7ce44-4ee5-435c-bf1a-68f47bb93326")]
    public class AccountData : IAccountData
    {
        #region Fields

        /// <summary>
        /// Backing fields for the properties below. The constructor and EmptyIfNull keep each of
        /// them non-null.
        /// </summary>
        private string _activityCode;
        private string _companyName;
        private string _email;
        private string _firstName;
        private string _lastName;
        private string _phoneNumber;
        private string _postCode;
        private string _registrationNumber;

        #endregion

        #region Constructors

        /// <summary>
        /// Internal, so code outside this assembly cannot create one with new. Each field is set to
        /// an empty string rather than left null, which keeps the getters' no-null rule true from
        /// the start.
        /// </summary>
        internal AccountData()
        {
            _activityCode = string.Empty;
            _companyName = string.Empty;
            _email = string.Empty;
            _firstName = string.Empty;
            _lastName = string.Empty;
            _phoneNumber = string.Empty;
            _postCode = string.Empty;
            _registrationNumber = string.Empty;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Code activité
        /// </summary>
        public string ActivityCode
        {
            get { return _activityCode; }
            // Every setter below follows the same rule: assigning null stores an empty string, so
            // a caller reading the value back sees "" instead of null.
            set { _activityCode = EmptyIfNull(value); }
        }

        /// <summary>
        ///     Raison sociale
        /// </summary>
        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = EmptyIfNull(value); }
        }

        /// <summary>
        ///     Email
        /// </summary>
        public string Email
        {
            get { return _email; }
            set { _email = EmptyIfNull(value); }
        }

        /// <summary>
        ///     Prénom
        /// </summary>
        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = EmptyIfNull(value); }
        }

        /// <summary>
        ///     Nom
        /// </summary>
        public string LastName
        {
            get { return _lastName; }
            set { _lastName = EmptyIfNull(value); }
        }

        /// <summary>
        ///     Numéro de téléphone
        /// </summary>
        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set { _phoneNumber = EmptyIfNull(value); }
        }

        /// <summary>
        ///     Code postal
        /// </summary>
        public string PostCode
        {
            get { return _postCode; }
            set { _postCode = EmptyIfNull(value); }
        }

        /// <summary>
        ///     Numéro d'enregistrement CEGEDIM
        /// </summary>
        public string RegistrationNumber
        {
            get { return _registrationNumber; }
            set { _registrationNumber = EmptyIfNull(value); }
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            // Empty values still appear with their label; for example, a blank email gives
            // "Email=, ". The registration number is labelled RegNumber rather than by its
            // property name.
            return string.Format(
                "ActivityCode={0}, CompanyName={1}, Email={2}, FirstName={3}, LastName={4}, PhoneNumber={5}, PostCode={6}, RegNumber={7}",
                ActivityCode, CompanyName, Email, FirstName, LastName, PhoneNumber, PostCode, RegistrationNumber);
        }

        /// <summary>
        /// Same result as value ?? string.Empty. It uses no instance state.
        /// </summary>
        private string EmptyIfNull(string value)
        {
            return value != null ? value : string.Empty;
        }

        #endregion
    }
}
