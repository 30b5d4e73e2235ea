/*
 * Copies account data and document types from the public API shapes to the web service's own
 * types. The account conversion is a field-by-field copy into a new object. The document-type
 * conversion maps each listed API value to the web value of the same name.
 */
using Lorsatro.SELDATRA.API.Detection;

using AccountDataDto = Lorsatro.SELDATRA.Detection.Web.AccountData;

namespace Lorsatro.SELDATRA.Detection.Web
{
    internal static class ExternalEntityConverter
    {
        /// <summary>
        /// obj must not be null, since its properties are read without a check.
        /// </summary>
        internal static AccountDataDto ToAccountData(IAccountData obj)
        {
            // Copies eight fields with no validation or trimming.
            return new AccountDataDto
            {
                ActivityCode = obj.ActivityCode,
                CompanyName = obj.CompanyName,
                Email = obj.Email,
                FirstName = obj.FirstName,
                LastName = obj.LastName,
                PhoneNumber = obj.PhoneNumber,
                PostCode = obj.PostCode,
                RegistrationNumber = obj.RegistrationNumber
            };
        }

        /// <summary>
        /// Any value outside the six listed cases falls through to Avis.
        /// </summary>
        internal static Lorsatro.SELDATRA.Detection.Web.DCEFileType ToDCEFileType(API.Detection.DCEFileType docType)
        {
            switch (docType)
            {
                case API.Detection.DCEFileType.Avis:
                    return Lorsatro.SELDATRA.Detection.Web.DCEFileType.Avis;

                case API.Detection.DCEFileType.AvisRectificatif:
                    return Lorsatro.SELDATRA.Detection.Web.DCEFileType.AvisRectificatif;

                case API.Detection.DCEFileType.DET:
                    return Lorsatro.SELDATRA.Detection.Web.DCEFileType.DET;

                case API.Detection.DCEFileType.BPU:
                    return Lorsatro.SELDATRA.Detection.Web.DCEFileType.BPU;

                case API.Detection.DCEFileType.RC:
                    return Lorsatro.SELDATRA.Detection.Web.DCEFileType.RC;

                case API.Detection.DCEFileType.CC:
                    return Lorsatro.SELDATRA.Detection.Web.DCEFileType.CC;
            }

            // Default
            return Lorsatro.SELDATRA.Detection.Web.DCEFileType.Avis;
        }
    }
}
