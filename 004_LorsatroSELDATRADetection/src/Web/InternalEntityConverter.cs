/*
 * Maps service-side objects into Domain objects and API enum values, one static method per type.
 * Entry points such as ToConnectionStatus, ToDeal and ToDealSummaryCollection copy scalar fields
 * and pass each nested object, enum or flags value to a private helper further down. Plain enums
 * go through switch statements whose default branch picks a fixed fallback, and flags enums are
 * rebuilt bit by bit, so unknown values never throw. No method checks its argument for null, so a
 * null object or nested object fails at the first member access. The class holds no state, and
 * calls can be made in any order.
 */
using System;
using Lorsatro.SELDATRA.Detection.Domain;
using APIs = Lorsatro.SELDATRA.API.Detection;
using APIi = Lorsatro.SELDATRA.Internal;

namespace Lorsatro.SELDATRA.Detection.Web
{
    /// <summary>
    /// From internal class to API (WebClient) class and back
    /// </summary>
    internal static class InternalEntityConverter
    {
        /// <summary>
        /// Wraps each message in a new Domain message, keeping array order; an empty array gives an
        /// empty collection.
        /// </summary>
        public static APIs.IZalvatroMessageCollection ToZalvatroMessageCollection(ZalvatroMessage[] obj)
        {
            ZalvatroMessageCollection result = new ZalvatroMessageCollection();
            foreach (ZalvatroMessage message in obj)
                result.Add(ToZalvatroMessage(message));
            return result;
        }

        /// <summary>
        /// Copies the token, the account state, its contact data and the credentials field by field
        /// into the nested objects of a new Domain.ConnectionStatus. The account status and type
        /// pass through the enum helpers, so an unknown status becomes Disabled and an unknown type
        /// becomes Undefined.
        /// </summary>
        public static Domain.ConnectionStatus ToConnectionStatus(ConnectionStatus obj)
        {
            Domain.ConnectionStatus result = new Domain.ConnectionStatus { Token = obj.Token };
            result.AccountState.Key = obj.AccountState.Key;
            result.AccountState.Status = ToAccountStatus(obj.AccountState.Status);
            result.AccountState.Type = ToAccountType(obj.AccountState.Type);
            result.AccountState.Data.ActivityCode = obj.AccountState.Data.ActivityCode;
            result.AccountState.Data.CompanyName = obj.AccountState.Data.CompanyName;
            result.AccountState.Data.Email = obj.AccountState.Data.Email;
            result.AccountState.Data.FirstName = obj.AccountState.Data.FirstName;
            result.AccountState.Data.LastName = obj.AccountState.Data.LastName;
            result.AccountState.Data.PhoneNumber = obj.AccountState.Data.PhoneNumber;
            result.AccountState.Data.PostCode = obj.AccountState.Data.PostCode;
            result.AccountState.Data.RegistrationNumber = obj.AccountState.Data.RegistrationNumber;

            // Trial dates and deal counts are copied only for Trial accounts. For Starter, Full or
            // Undefined accounts the source Trial object is never read, and the result's Trial
            // object keeps whatever the new ConnectionStatus gave it.
            if (obj.AccountState.Type == AccountType.Trial)
            {
                result.AccountState.Trial.StartDate = obj.AccountState.Trial.StartDate;
                result.AccountState.Trial.EndDate = obj.AccountState.Trial.EndDate;
                result.AccountState.Trial.ImportedDeals = obj.AccountState.Trial.ImportedDeals;
                result.AccountState.Trial.ImportedDealsLimit = obj.AccountState.Trial.ImportedDealsLimit;
            }
            result.AllowTrialActivation = obj.AllowTrialActivation;
            // Credentials, the password included, are copied as they are, with no transformation.
            result.Credentials.IsInitialised = obj.Credentials.IsInitialised;
            result.Credentials.Domain = obj.Credentials.Domain;
            result.Credentials.UserId = obj.Credentials.UserId;
            result.Credentials.Password = obj.Credentials.Password;

            return result;
        }

        /// <summary>
        /// Maps the account status and type through the same fallbacks as ToConnectionStatus and
        /// copies the three credential strings verbatim.
        /// </summary>
        internal static Domain.AccountActivation ToAccountActivation(AccountActivation obj)
        {
            return new Domain.AccountActivation
                    {
                        AccountStatus = ToAccountStatus(obj.AccountStatus),
                        AccountType = ToAccountType(obj.AccountType),
                        ZalvatroDomain = obj.ZalvatroDomain,
                        ZalvatroUserId = obj.ZalvatroUserId,
                        ZalvatroPassword = obj.ZalvatroPassword
                    };
        }

        /// <summary>
        /// Runs the opposite way to the other methods, from the internal enum to the unqualified
        /// one; any value other than DIEImport, DealImport included, yields DealImport.
        /// </summary>
        internal static ActionType ToActionType(APIi.ActionType value)
        {
            switch (value)
            {
                case APIi.ActionType.DIEImport:
                    return ActionType.DIEImport;
                case APIi.ActionType.DealImport:
                    return ActionType.DealImport;
                default:
                    return ActionType.DealImport;
            }
        }

        /// <summary>
        /// Straight copy of the six deal counters; no totals are derived.
        /// </summary>
        public static Domain.DealCounters ToDealCounters(DealCounters obj)
        {
            return new Domain.DealCounters
            {
                NbDealsWithAvailableDIE = obj.NbDealsWithAvailableDIE,
                NbNewDeals = obj.NbNewDeals,
                NbDeletedDeals = obj.NbDeletedDeals,
                NbUpdatedDeals = obj.NbUpdatedDeals,
                NbIntegratedDeals = obj.NbIntegratedDeals,
                NbSelectedDeals = obj.NbSelectedDeals
            };
        }

        /// <summary>
        /// Builds the Domain deal in one initializer. Contractor and Supervisor both go through
        /// ToContractor, enums and flags go through their mapping helpers, and the DIE, lot, tender
        /// and notice go through the entity helpers below, each of which returns a fresh object.
        /// </summary>
        internal static Domain.Deal ToDeal(Deal obj)
        {
            Domain.Deal result = new Domain.Deal
            {
                Id = obj.Id,
                Reference = obj.Reference,
                Subject = obj.Subject,
                DeadLine = obj.DeadLine,
                Contractor = ToContractor(obj.Contractor),
                Supervisor = ToContractor(obj.Supervisor),
                MarketType = ToMarketType(obj.MarketType),
                ProcedureType = ToProcedureType(obj.ProcedureType),
                IsRestricted = ToRestrictionType(obj.IsRestricted),
                IsPrivate = obj.IsPrivate,
                Lot = ToLot(obj.Lot),
                Tender = ToTender(obj.Tender),
                Notice = ToNotice(obj.Notice),
                DIE = ToDIE(obj.DIE),
                OriginUrl = obj.OriginUrl,
                PublishedOn = obj.PublishedOn,
                LastModifiedOn = obj.LastModifiedOn,
                Caption = obj.Caption,
                Status = ToDealStatus(obj.Status)
            };

            // Territories, DCE files and activities are added one by one through the deal's Add
            // methods, keeping source order; an empty list adds nothing, while a null one throws
            // in the foreach.
            foreach (Territory territory in obj.Territories)
            {
                result.AddTerritory(ToTerritory(territory));
            }

            foreach (DCEFile dce in obj.DCEFiles)
            {
                result.AddDCEFile(ToDCEFile(dce));
            }

            foreach (Activity activity in obj.Activities)
            {
                result.AddActivity(ToActivity(activity));
            }

            return result;
        }

        /// <summary>
        /// Returns the interface type, with the process id, the three flags and the formatted text
        /// copied unchanged.
        /// </summary>
        internal static API.Detection.IDealProcess ToDealProcess(DealProcess obj)
        {
            return new Domain.DealProcess
            {
                ProcessId = obj.ProcessId,
                IsProcessAllowed = obj.IsProcessAllowed,
                IsValidationRequired = obj.IsValidationRequired,
                IsPasswordRequired = obj.IsPasswordRequired,
                FormattedText = obj.FormattedText
            };
        }

        /// <summary>
        /// Unlike ToDeal, this copies ProcedureType and Departements as they are rather than
        /// converting them. The available documents go through the flags mapping, and UpdatedData
        /// becomes an UpdateState object.
        /// </summary>
        internal static Domain.DealSummary ToDealSummary(DealSummary obj)
        {
            return new Domain.DealSummary
            {
                AvailableDCEDocuments = ToDCEFileType(obj.AvailableDCEDocuments),
                ContractorName = obj.ContractorName,
                DeadLine = obj.DeadLine,
                Departements = obj.Departements,
                Id = obj.Id,
                IsDCELinkAvailable = obj.IsDCELinkAvailable,
                Reference = obj.Reference,
                Subject = obj.Subject,
                Title = obj.Title,
                ProcedureType = obj.ProcedureType,
                Caption = obj.Caption,
                DIEStatus = ToDIEStatus(obj.DIEStatus),
                DealStatus = ToDealStatus(obj.DealStatus),
                UpdateState = ToDealUpdateState(obj.UpdatedData)
            };
        }

        internal static DealSummaryCollection ToDealSummaryCollection(DealSearchResult obj)
        {
            // FullCount goes to the constructor separately from the summaries added below, so the
            // collection carries a total that need not match the number of items it holds, for
            // example a FullCount of 120 with 20 summaries.
            DealSummaryCollection result = new Domain.DealSummaryCollection(obj.FullCount);

            foreach (var summary in obj.DealSummaries)
            {
                result.Add(ToDealSummary(summary));
            }

            return result;
        }

        #region To DealStatus

        /// <summary>
        /// New, Selected, Integrated and Deleted map to the API values of the same name; any other
        /// value falls back to New.
        /// </summary>
        private static APIs.DealStatus ToDealStatus(DealStatus value)
        {
            switch (value)
            {
                case DealStatus.New:
                    return APIs.DealStatus.New;
                case DealStatus.Selected:
                    return APIs.DealStatus.Selected;
                case DealStatus.Integrated:
                    return APIs.DealStatus.Integrated;
                case DealStatus.Deleted:
                    return APIs.DealStatus.Deleted;
                default:
                    return APIs.DealStatus.New;
            }
        }

        #endregion

        #region To DealUpdateState

        /// <summary>
        /// Rebuilds the API flags from the three known update bits. For NewCorrectionNotice |
        /// DIEUpdated the result holds those same two API flags, and any other source bit is
        /// dropped. A value with none of the known bits gives the zero flags value.
        /// </summary>
        private static API.Detection.IDealUpdateState ToDealUpdateState(DealUpdatedData value)
        {
            var data = default(API.Detection.DealUpdatedData);

            // The masked comparison needs every bit of the flag to be set, so it still holds if a
            // flag spans several bits.
            if ((value & DealUpdatedData.NewCorrectionNotice)
                == DealUpdatedData.NewCorrectionNotice)
            {
                data = data | API.Detection.DealUpdatedData.NewCorrectionNotice;
            }

            if ((value & DealUpdatedData.DIEPublished)
                == DealUpdatedData.DIEPublished)
            {
                data = data | API.Detection.DealUpdatedData.DIEPublished;
            }

            if ((value & DealUpdatedData.DIEUpdated)
                == DealUpdatedData.DIEUpdated)
            {
                data = data | API.Detection.DealUpdatedData.DIEUpdated;
            }

            return new DealUpdateState(data);
        }

        #endregion

        #region To AccountStatus

        /// <summary>
        /// Known statuses map by name; anything else becomes Disabled rather than Active.
        /// </summary>
        private static API.Detection.AccountStatus ToAccountStatus(AccountStatus value)
        {
            switch (value)
            {
                case AccountStatus.NotCreated:
                    return API.Detection.AccountStatus.NotCreated;
                case AccountStatus.Active:
                    return API.Detection.AccountStatus.Active;
                case AccountStatus.Disabled:
                    return API.Detection.AccountStatus.Disabled;
                default:
                    return API.Detection.AccountStatus.Disabled;
            }
        }

        #endregion

        #region To AccountType

        /// <summary>
        /// Known types map by name; anything else becomes Undefined.
        /// </summary>
        private static API.Detection.AccountType ToAccountType(AccountType value)
        {
            switch (value)
            {
                case AccountType.Undefined:
                    return API.Detection.AccountType.Undefined;
                case AccountType.Starter:
                    return API.Detection.AccountType.Starter;
                case AccountType.Trial:
                    return API.Detection.AccountType.Trial;
                case AccountType.Full:
                    return API.Detection.AccountType.Full;
                default:
                    return API.Detection.AccountType.Undefined;
            }
        }

        #endregion

        #region To RestrictionType

        /// <summary>
        /// The source states are renamed: Restricted becomes Yes and Open becomes No, while Unknown
        /// and any unlisted value become Unknown.
        /// </summary>
        private static APIs.RestrictionType ToRestrictionType(RestrictionType value)
        {
            switch (value)
            {
                case RestrictionType.Restricted: return APIs.RestrictionType.Yes;
                case RestrictionType.Open: return APIs.RestrictionType.No;
                case RestrictionType.Unknown:
                default: return APIs.RestrictionType.Unknown;
            }
        }

        #endregion

        #region To TerritoryType

        /// <summary>
        /// Only Departement is matched; Township and every other value become Township.
        /// </summary>
        private static APIs.TerritoryType ToTerritoryType(TerritoryType value)
        {
            switch (value)
            {
                case TerritoryType.Departement: return APIs.TerritoryType.Departement;
                case TerritoryType.Township:
                default: return APIs.TerritoryType.Township;
            }
        }

        #endregion

        #region To DCEFileType

        /// <summary>
        /// Tests each of the six document flags and copies it on its own. For Avis | RC the result
        /// is the API Avis | RC, zero stays zero, and bits outside these six are dropped.
        /// </summary>
        private static APIs.DCEFileType ToDCEFileType(DCEFileType value)
        {
            APIs.DCEFileType result = default(APIs.DCEFileType);

            if ((value & DCEFileType.Avis) == DCEFileType.Avis)
            {
                result |= APIs.DCEFileType.Avis;
            }

            if ((value & DCEFileType.AvisRectificatif) == DCEFileType.AvisRectificatif)
            {
                result |= APIs.DCEFileType.AvisRectificatif;
            }

            if ((value & DCEFileType.BPU) == DCEFileType.BPU)
            {
                result |= APIs.DCEFileType.BPU;
            }

            if ((value & DCEFileType.CC) == DCEFileType.CC)
            {
                result |= APIs.DCEFileType.CC;
            }

            if ((value & DCEFileType.DET) == DCEFileType.DET)
            {
                result |= APIs.DCEFileType.DET;
            }

            if ((value & DCEFileType.RC) == DCEFileType.RC)
            {
                result |= APIs.DCEFileType.RC;
            }

            return result;
        }

        #endregion

        #region To DIEStatus

        /// <summary>
        /// Known statuses map by name; any other value becomes Unavailable, which makes the date
        /// getters of a Domain DIE throw.
        /// </summary>
        private static APIs.DIEStatus ToDIEStatus(DIEStatus value)
        {
            switch (value)
            {
                case DIEStatus.NotProduced:
                    return APIs.DIEStatus.NotProduced;
                case DIEStatus.InProduction:
                    return APIs.DIEStatus.InProduction;
                case DIEStatus.Available:
                    return APIs.DIEStatus.Available;
                case DIEStatus.Unavailable:
                    return APIs.DIEStatus.Unavailable;
                default:
                    return APIs.DIEStatus.Unavailable;
            }
        }

        #endregion

        #region To Entities

        /// <summary>
        /// Passes code and designation to the Activity constructor.
        /// </summary>
        private static Domain.Activity ToActivity(Activity obj)
        {
            return new Domain.Activity(obj.Code, obj.Designation);
        }

        /// <summary>
        /// Used for both the contractor and the supervisor. The address is always rebuilt as a new
        /// Domain.Address, so a null source Address throws here.
        /// </summary>
        private static Domain.Company ToContractor(Company obj)
        {
            return new Domain.Company
            {
                Id = obj.Id,
                Name = obj.Name,
                RegistrationNumber = obj.RegistrationNumber,
                ShortName = obj.ShortName,
                Address = new Domain.Address
                {
                    MailAddress = obj.Address.MailAddress,
                    Country = obj.Address.Country,
                    Cedex = obj.Address.Cedex,
                    PostalCode = obj.Address.PostalCode,
                    Street1 = obj.Address.Street1,
                    Street2 = obj.Address.Street2,
                    Town = obj.Address.Town
                },
                WebSite = obj.WebSite
            };
        }

        /// <summary>
        /// Keeps the publication date and converts the file's type flags through ToDCEFileType.
        /// </summary>
        private static Domain.DCEFile ToDCEFile(DCEFile obj)
        {
            return new Domain.DCEFile(obj.PublishedOn, ToDCEFileType(obj.Type));
        }

        /// <summary>
        /// The internal setters of Domain DIE skip the status check, so the dates are stored even
        /// when the mapped status is not Available; they can be read back only while Status is
        /// Available.
        /// </summary>
        private static Domain.DIE ToDIE(DIE obj)
        {
            return new Domain.DIE
            {
                Status = ToDIEStatus(obj.Status),
                LastModifiedOn = obj.LastModifiedOn,
                PublishedOn = obj.PublishedOn
            };
        }

        private static Domain.Lot ToLot(Lot obj)
        {
            return new Domain.Lot
            {
                Reference = obj.Reference,
                Subject = obj.Subject,
                Caption = obj.Caption
            };
        }

        private static Domain.MarketType ToMarketType(MarketType obj)
        {
            return new Domain.MarketType
            {
                Code = obj.Code,
                Designation = obj.Designation
            };
        }

        private static Domain.Notice ToNotice(Notice obj)
        {
            return new Domain.Notice
            {
                Origin = obj.Origin,
                OriginReference = obj.OriginReference
            };
        }

        private static Domain.ProcedureType ToProcedureType(ProcedureType obj)
        {
            return new Domain.ProcedureType
            {
                Code = obj.Code,
                Designation = obj.Designation
            };
        }

        /// <summary>
        /// Copies the content and the three counts into the alert constructor.
        /// </summary>
        internal static Domain.ZalvatroAlert ToZalvatroAlert(ZalvatroAlert obj)
        {
            return new Domain.ZalvatroAlert(string.Empty, obj.Content, obj.NbNewDeals, obj.NbUpdatedDeals, obj.NbAvailableDIE);
        }

        /// <summary>
        /// Copies the title, content and URL unchanged.
        /// </summary>
        private static Domain.ZalvatroMessage ToZalvatroMessage(ZalvatroMessage obj)
        {
            return new Domain.ZalvatroMessage
            {
                Content = obj.Content,
                Title = obj.Title,
                Url = obj.Url
            };
        }

        /// <summary>
        /// Copies the same three fields as ToLot into a Tender.
        /// </summary>
        private static Domain.Tender ToTender(Tender obj)
        {
            return new Domain.Tender
            {
                Reference = obj.Reference,
                Subject = obj.Subject,
                Caption = obj.Caption
            };
        }

        /// <summary>
        /// Copies code and designation and maps the territory type through ToTerritoryType.
        /// </summary>
        private static Domain.Territory ToTerritory(Territory territory)
        {
            return new Domain.Territory
            {
                Code = territory.Code,
                Designation = territory.Designation,
                Type = ToTerritoryType(territory.Type)
            };
        }

        #endregion
    }
}
