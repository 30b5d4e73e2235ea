/*
 * Wraps the generated SOAP DetectionService client and turns its responses into the application's
 * domain objects. The constructor builds the client over SOAP 1.2 and can route it through a
 * proxy. Connect yields a session Guid that every other call sends back as a string token. Each
 * call checks the response's StatusCode and, when it is not zero, passes the response to
 * RaiseException, which always throws a typed exception. ListDealsToLoad returns per-lot summaries
 * whose Id is a lot id, and LoadDeal takes that same id to pick the matching lot out of the affair
 * detail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services;
using System.Web.Services.Protocols;
using Lorsatro.SELDATRA.Api;
using Lorsatro.SELDATRA.Api.Detection;
using Lorsatro.SELDATRA.Api.Detection.Domain;
using Lorsatro.SELDATRA.Commons.Detection;
using Lorsatro.SELDATRA.Exceptions;
using Lorsatro.SELDATRA.Service.Dal.Security.Crypto;

namespace Lorsatro.SELDATRA.Service.Dal.Proxies
{
    using System;
    using System.Net;
    using System.Runtime.InteropServices;
    using Lorsatro.SELDATRA.Service.Dal.DetectionServiceProxy;

    [ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class WebServiceProxy
    {
        /// <summary>
        /// Generated SOAP client; only the two-argument constructor sets it, and it stays null
        /// otherwise.
        /// </summary>
        private readonly DetectionService _service;

        /// <summary>
        /// Leaves _service null, so the base methods cannot run on an instance built this way;
        /// StubServiceProxy uses this constructor and overrides every virtual method.
        /// </summary>
        public WebServiceProxy()
        {
        }

        public WebServiceProxy(string url, IProxySettings proxyCfg)
        {
            // SOAP 1.2 is set on the client before any proxy settings are applied.
            _service = new DetectionService(url) { SoapVersion = SoapProtocolVersion.Soap12 };

            // Only Automatic and Manual change the proxy; any other ConfigType keeps the client's
            // default proxy.
            switch (proxyCfg.ConfigType)
            {
                case ProxyMethod.Automatic:
                    // With no PAC address configured, Automatic changes nothing.
                    if (!string.IsNullOrEmpty(proxyCfg.PACFileAddress))
                    {
                        // The PAC script is evaluated against the service URL itself; a null
                        // answer leaves the default proxy unchanged.
                        var proxyAddress = RealProxyHelper.GetProxyForUrlUsingPac(_service.Url, proxyCfg.PACFileAddress);
                        if (proxyAddress != null)
                        {
                            _service.Proxy = new WebProxy(proxyAddress);    
                        }
                    }
                    break;
                case ProxyMethod.Manual:
                    // An empty proxy address skips manual setup entirely; otherwise host, port and
                    // login/password credentials are applied together.
                    if (!string.IsNullOrEmpty(proxyCfg.ProxyAddress))
                    {
                        var webProxy = new WebProxy(proxyCfg.ProxyAddress, proxyCfg.ProxyPort)
                                           {Credentials = new NetworkCredential(proxyCfg.ProxyLogin, proxyCfg.ProxyPassword)};

                        _service.Proxy = webProxy;
                    }
                    break;
            }
        }

        /// <summary>
        /// The password is lowercased, hashed with HashProvider.Md5Encrypt, then encrypted with the
        /// key read from Key.xml, so passwords that differ only in case give the same value. The
        /// fixed string "TEST" is sent as the fourth argument.
        /// </summary>
        public virtual Guid Connect(string domain, string login, string password)
        {
            // Key.xml must exist under the machine-wide common application data folder in
            // Lorsatro\SELDATRA; TestConnection reads the same path.
            var appFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Lorsatro\SELDATRA");
            var certPath = System.IO.Path.Combine(appFolder, "Key.xml");
            var urlSigning = new AsymetricCryptographyProvider(certPath);

            var encryptedPassword = urlSigning.Encrypt(HashProvider.Md5Encrypt(password.ToLower()));
            
            var responseService = _service.Connect(domain, login, encryptedPassword, "TEST");

            // A non-zero status throws before the Guid is parsed, so a returned token always comes
            // from a successful response.
            if (responseService.StatusCode != 0)
            {
                RaiseException(responseService);
            }

            // The service's Guid string is parsed here; a malformed value makes the Guid
            // constructor throw FormatException.
            return new Guid(responseService.Guid);
        }

        public virtual List<int> GetIntegratedDealModifiedId(Guid token)
        {
            var response = _service.GetAffairesIntegreesModifiees(token.ToString());

            if (response.StatusCode != 0)
            {
                RaiseException(response);
            }

            // The response's id array is copied into a new list for the caller.
            return new List<int>(response.Ids);
        }

        /// <summary>
        /// Every link getter follows one pattern: send the token string, throw on a non-zero
        /// status, and return Lien as the service gave it.
        /// </summary>
        public virtual string GetLinkAffairDetailPage(Guid token, int id)
        {
            var response = _service.GetLienDetailAffaire(token.ToString(), id, true);

            if (response.StatusCode != 0)
            {
                RaiseException(response);
            }

            return response.Lien;
        }
        
        public virtual string GetLinkDIE(Guid token, int id)
        {
            var service = _service.GetLienTeleDie(token.ToString(), id, true);
            if (service.StatusCode != 0)
            {
                RaiseException(service);
            }
            return service.Lien;
        }

        public virtual string GetLinkHelpPage(Guid token)
        {
            var response = _service.GetLienAide(token.ToString());

            if (response.StatusCode != 0)
            {
                RaiseException(response);
            }

            return response.Lien;
        }

        public virtual string GetLinkHomePage(Guid token)
        {
            var response = _service.GetLienAccueilBtpZalvatro(token.ToString());

            if (response.StatusCode != 0)
            {
                RaiseException(response);
            }

            return response.Lien;
        }

        public virtual string GetLinkSubscribe(Guid token)
        {
            var response = _service.GetLienProfilBtpZalvatro(token.ToString());

            if (response.StatusCode != 0)
            {
                RaiseException(response);
            }

            return response.Lien;
        }

        public virtual IDealSummaryCollection ListDealsToLoad(Guid token)
        {
            // Summaries are collected per lot, not per affair, so one affair can produce several
            // entries.
            var deals = new DealSummaryCollection();
            
            var response = _service.GetAffairesAIntegrer(token.ToString());

            if (response.StatusCode != 0)
            {
                RaiseException(response);
            }
            
            foreach (var affaireResponse in response.Affaires)
            {
                foreach (var lot in affaireResponse.Lots)
                {
                    // A multi-lot affair yields one summary for each lot other than "LG"; a
                    // single-lot affair yields one only if that lot is "LG". Example: lots LG, 1
                    // and 2 give summaries for 1 and 2, and a lone lot 1 gives nothing.
                    if ((affaireResponse.Lots.Count() > 1 && lot.Reference != "LG") ||
                        (affaireResponse.Lots.Count() == 1 && lot.Reference == "LG"))
                    {
                        // Id is the lot's ID, which LoadDeal later uses to find this lot. A
                        // missing Contractor gives an empty name, and an "LG" lot is titled
                        // "Marché unique" instead of "Lot <reference> <label>".
                        var deal = new DealSummary
                                       {
                                           Subject = affaireResponse.Label,
                                           DeadLine = affaireResponse.DateLimite,
                                           ContractorName = affaireResponse.Contractor == null
                                                                ? string.Empty
                                                                : affaireResponse.Contractor.Name,
                                           Title = lot.Reference == "LG"
                                                       ? "Marché unique"
                                                       : "Lot " + lot.Reference + " " + lot.Label,
                                           Id = lot.ID,
                                           Reference = affaireResponse.Reference,
                                       };
                        var territories = string.Empty;
                                           
                        // Only the lot's first territory is read; an empty list leaves
                        // Departements empty.
                        if (lot.Territories.Any())
                        {
                            // Territory types other than Departement and Township leave the string
                            // empty.
                            switch (lot.Territories[0].Type)
                            {
                                case DetectionServiceProxy.TerritoryType.Departement:
                                    // Departement codes lose their first character; for example a
                                    // code "X33" becomes "33".
                                    territories += lot.Territories[0].Code.Substring(1, lot.Territories[0].Code.Length - 1);
                                    break;
                                case DetectionServiceProxy.TerritoryType.Township:
                                    // Township codes keep only their first two characters, so they
                                    // must be at least two characters long; for example "33063"
                                    // becomes "33".
                                    territories += lot.Territories[0].Code.Substring(0, 2);
                                    break;
                                
                            }
                        }

                        deal.Departements = territories;
                        deals.Add(deal);
                    }
                }
            }

            deals.OrderBy(x => x.DeadLine);

            return deals;
        }

        public virtual IZalvatroMessageCollection ListZalvatroMessages(Guid token)
        {
            var zalvatroMessages = new ZalvatroMessageCollection();
            var response = _service.GetMessagesZalvatro(token.ToString());

            if (response.StatusCode != 0)
            {
                RaiseException(response);
            }

            foreach (var messageZalvatro in response.Messages)
            {
                // Only each message's text is copied, into Content; Title is left unset.
                zalvatroMessages.Add(new ZalvatroMessage { Content = messageZalvatro.Message });
            }

            return zalvatroMessages;
        }

        public virtual IDeal LoadDeal(Guid token, int id)
        {
            // The Deal is filled field by field below and returned whole; id is a lot id, as
            // produced by ListDealsToLoad.
            var deal = new Deal();

            // using the integrated service
            var loadedDeal = _service.GetAffaireDetail(token.ToString(), id, true);

            if (loadedDeal.StatusCode != 0)
            {
                RaiseException(loadedDeal);
            }

            // If no lot matches, lot is null and the territory loop below throws.
            var lot = loadedDeal.Lots.Where(x => x.ID == id).Select(r => r).FirstOrDefault();

            // Contractor and its Address are read without null checks, so the service response
            // must always include them.
            var contractor = new Company
            {
                Name = loadedDeal.Contractor.Name, 
                RegistrationNumber = loadedDeal.Contractor.RegistrationNumber,
                ShortName = loadedDeal.Contractor.ShortName, 
                Address = new Address
                              {
                                  MailAddress = loadedDeal.Contractor.Address.MailAddress, 
                                  Country = loadedDeal.Contractor.Address.Country, 
                                  Cedex = loadedDeal.Contractor.Address.Cedex,
                                  PostalCode = loadedDeal.Contractor.Address.PostalCode, 
                                  Street1 = loadedDeal.Contractor.Address.Street1, 
                                  Street2 = loadedDeal.Contractor.Address.Street2,
                                  Town = loadedDeal.Contractor.Address.Town
                              }, 
                WebSite = loadedDeal.Contractor.WebSite
            };

            Company supervisor = null;

            // Supervisor is optional and deal.Supervisor stays null without it, but a supervisor
            // that is present must carry an Address.
            if (loadedDeal.Supervisor != null)
            {
                supervisor = new Company
                {
                    Name = loadedDeal.Supervisor.Name,
                    RegistrationNumber = loadedDeal.Supervisor.RegistrationNumber,
                    ShortName = loadedDeal.Supervisor.ShortName,
                    Address = new Address
                                  {
                                      MailAddress = loadedDeal.Supervisor.Address.MailAddress, 
                                      Country = loadedDeal.Supervisor.Address.Country,
                                      Cedex = loadedDeal.Supervisor.Address.Cedex,
                                      PostalCode = loadedDeal.Supervisor.Address.PostalCode, 
                                      Street1 = loadedDeal.Supervisor.Address.Street1,
                                      Street2 = loadedDeal.Supervisor.Address.Street2,
                                      Town = loadedDeal.Supervisor.Address.Town
                                  },
                    WebSite = loadedDeal.Supervisor.WebSite
                };
            }
            
            // Territories, DCE files and themes all come from the selected lot, not from the
            // affair.
            var territories = new TerritoriesCollection();
            foreach (var territory in lot.Territories)
            {
                // The service's Name becomes Designation, while Code and Type are copied
                // unchanged, unlike the trimmed codes in ListDealsToLoad.
                territories.Add(
                    new Commons.Detection.Territory { Code = territory.Code, Designation = territory.Name, Type = territory.Type});
            }

            var files = new Commons.Domain.Detection.DCEFileCollection();
            // Each DCE file keeps its link, type, name and publication date.
            foreach (var fichier in lot.FichiersDCE)
            {
                files.Add(new Commons.Domain.Detection.DCEFile { FileLink = fichier.Lien, FileType = fichier.Type, Name = fichier.Nom, PublishedOn = fichier.DatePublication });
            }

            var activities = new ActivityCollection();
            foreach (var theme in lot.Themes)
            {
                // The theme's Description becomes the activity's Designation.
                activities.Add(new Commons.Domain.Detection.Activity { Code = theme.Code, Designation = theme.Description });
            }

            // Tender keeps the affair-level reference and label, while the deal's Reference and
            // Subject below combine affair and lot through GetDealReference and GetDealSubject.
            deal.Tender = new Tender { Reference = loadedDeal.Reference, Subject = loadedDeal.Label};
            deal.DeadLine = loadedDeal.DateLimite;
            deal.Contractor = contractor;
            deal.Supervisor = supervisor;
            deal.PublishedOn = loadedDeal.DatePublication;
            // Because of the lookup above, this equals the requested id.
            deal.Id = lot.ID;
            deal.Reference = GetDealReference(loadedDeal, lot);
            deal.Subject = GetDealSubject(loadedDeal, lot);

            deal.Lot = new Commons.Detection.Lot { Reference = lot.Reference, Subject = lot.Label };
            deal.DCEFiles = files;
            deal.Territories = territories;
            deal.Activities = activities;
            // TypeMarche and TypeProcedure are read directly, so both must be present in the
            // response.
            deal.MarketType = new MarketType { Code = loadedDeal.TypeMarche.Code, Designation = loadedDeal.TypeMarche.Nom };
            deal.ProcedureType = new ProcedureType { Code = loadedDeal.TypeProcedure.Code, Designation = loadedDeal.TypeProcedure.Nom };

            // Restriction 0, 1 and 2 map to OnRequest, OnePhase and None; any other value leaves
            // IsRestricted at the Deal default.
            switch (loadedDeal.Restriction)
            {
                case 0:
                    deal.IsRestricted = RestrictionType.OnRequest;
                    break;
                case 1:
                    deal.IsRestricted = RestrictionType.OnePhase;
                    break;
                case 2:
                    deal.IsRestricted = RestrictionType.None;
                    break;
            }

            deal.LastModifiedOn = loadedDeal.DateMaj;
            deal.IsPrivate = loadedDeal.EstPrivee;
            // A missing notice gives a null Notice, whereas a missing DIE still yields a DIE
            // object with status NotProduced.
            deal.Notice = GetNotice(loadedDeal.Avis);
            deal.OriginUrl = loadedDeal.OriginUrl;
            deal.DIE = GetDIE(loadedDeal.DIE);
            return deal;
        }

        public virtual bool MarkDealSetIntegrationStatus(Guid token, int id, bool value)
        {
            // value is the integration flag sent to the service; the method returns the service's
            // Boolean answer rather than assuming success.
            var response = _service.SetAffaireIntegre(token.ToString(), id, true, value, true);

            if (response.StatusCode != 0)
            {
                RaiseException(response);
            }

            return response.Boolean;
        }

        public virtual bool RemoveAlertOnModifiedDeal(Guid token, int dealId)
        {
            // Like MarkDealSetIntegrationStatus, this returns the service's own Boolean answer
            // once the status check passes.
            var response = _service.DeleteAlerteAffaireModifiee(token.ToString(), dealId, true);

            if (response.StatusCode != 0)
            {
                RaiseException(response);
            }

            return response.Boolean;
        }

        /// <summary>
        /// Copies the service's counter and link into a new SearchResult; SearchUpdatedDeals does
        /// the same with the counter for modified deals.
        /// </summary>
        public virtual ISearchResult SearchNewDeals(Guid token)
        {
            var result = new SearchResult();

            var response = _service.GetCompteurNouvellesAffaires(token.ToString());

            if (response.StatusCode != 0)
            {
                RaiseException(response);
            }

            result.Count = response.Count;
            result.Url = response.Lien;
            return result;
        }

        public virtual ISearchResult SearchUpdatedDeals(Guid token)
        {
            var result = new SearchResult();

            var response = _service.GetCompteurAffairesModifiees(token.ToString());

            if (response.StatusCode != 0)
            {
                RaiseException(response);
            }

            result.Count = response.Count;
            result.Url = response.Lien;
            return result;
        }

        /// <summary>
        /// Repeats Connect's password encoding and service call but discards the session Guid, so
        /// it signals failure only by throwing.
        /// </summary>
        public virtual void TestConnection(string domain, string login, string password)
        {
            var appFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Lorsatro\SELDATRA");
            var certPath = System.IO.Path.Combine(appFolder, "Key.xml");
            var urlSigning = new AsymetricCryptographyProvider(certPath);

            var encryptedPassword = urlSigning.Encrypt(HashProvider.Md5Encrypt(password.ToLower()));

            var responseService = _service.Connect(domain, login, encryptedPassword, "TEST");

            if (responseService.StatusCode != 0)
            {
                RaiseException(responseService);
            }
        }

        /// <summary>
        /// A null DIE and any status other than the three handled ones both map to NotProduced;
        /// only Disponible copies the id and dates.
        /// </summary>
        private static IDIE GetDIE(DIE die)
        {
            if (die == null)
            {
                return new Commons.Detection.DIE {Status = DIEStatus.NotProduced};
            }

            switch (die.Status)
            {
                case StatusDIE.NonProduit:
                    return new Commons.Detection.DIE { Status = DIEStatus.NotProduced };
                case StatusDIE.EnProduction:
                    return new Commons.Detection.DIE { Status = DIEStatus.InProgress };
                case StatusDIE.Disponible:
                    return new Commons.Detection.DIE
                    {
                        Id = die.Id,
                        LastModifiedOn = die.DateMaj,
                        PublishedOn = die.DatePublication,
                        Status = DIEStatus.Available
                    };
            }
            return new Commons.Detection.DIE
                {
                    Status = DIEStatus.NotProduced
                };
        }

        /// <summary>
        /// Formate la reference du deal
        /// </summary>
        /// <param name="response">L'affaire</param>
        /// <param name="currentLot">Le lot</param>
        /// <returns>La reference pour le marché</returns>
        private static string GetDealReference(AffaireResponse response, Lot currentLot)
        {
            // The affair reference counts only when it is non-empty.
            var containsDealReference = !string.IsNullOrEmpty(response.Reference);
            // EstGlobal is nullable, and the lot reference is used only when it is explicitly
            // false, so null is treated like a global lot.
            var containsLotReference = currentLot.EstGlobal != null && !currentLot.EstGlobal.Value;

            // Example: affair "A12" with non-global lot "3" gives "A12 / 3"; "A12" with a global
            // lot gives "A12"; no affair reference with lot "3" gives "3"; neither gives an empty
            // string.
            if (containsDealReference && containsLotReference)
            {
                return string.Format("{0} / {1}", response.Reference, currentLot.Reference);
            }
            else if (containsDealReference)
            {
                return response.Reference;
            }
            else if (containsLotReference)
            {
                return currentLot.Reference;
            }

            return "";
        }

        /// <summary>
        /// Formate le sujet du deal
        /// </summary>
        /// <param name="response">L'affaire</param>
        /// <param name="currentLot">Le lot</param>
        /// <returns>Le sujet pour le marché</returns>
        private static string GetDealSubject(AffaireResponse response, Lot currentLot)
        {
            // Uses the same global-lot test as GetDealReference.
            var containsLotReference = currentLot.EstGlobal != null && !currentLot.EstGlobal.Value;

            if (containsLotReference)
            {
                // Example: affair label "Roofing" with lot "2" labelled "Tiles" gives "Roofing - 2
                // : Tiles"; a global or unflagged lot gives only the affair label.
                return string.Format("{0} - {1} : {2}", response.Label, currentLot.Reference, currentLot.Label);
            }

            return response.Label;
        }

        private static INotice GetNotice(Avis avis)
        {
            if (avis == null)
            {
                return null;
            }

            // TypeAvisCode becomes Code, Nom becomes Designation, TypeAvisNom becomes Origin and
            // ReferenceSource becomes OriginReference.
            return new Notice
                       {
                           Code = avis.TypeAvisCode, 
                           Designation = avis.Nom, 
                           Origin = avis.TypeAvisNom, 
                           OriginReference = avis.ReferenceSource
                       };
        }

        /// <summary>
        /// Leve les exceptions potentielles
        /// </summary>
        /// <param name="response">La réponse</param>
        private void RaiseException(ReponseBase response)
        {
            // Every branch throws, so no caller continues past it, and callers invoke it only for
            // non-zero codes. Codes 1–2 map to SessionTimeOutException, 10–15 to UserException,
            // 16–17 to ServiceException, and any other code to a plain Exception, each carrying
            // StatusMessage.
            switch (response.StatusCode)
            {
                case 1:
                    throw new SessionTimeOutException(response.StatusMessage);
                case 2:
                    throw new SessionTimeOutException(response.StatusMessage);
                case 10:
                    throw new UserException(response.StatusMessage);
                case 11:
                    throw new UserException(response.StatusMessage);
                case 12:
                    throw new UserException(response.StatusMessage);
                case 13:
                    throw new UserException(response.StatusMessage);
                case 14:
                    throw new UserException(response.StatusMessage);
                case 15:
                    throw new UserException(response.StatusMessage);
                case 16:
                    throw new ServiceException(response.StatusMessage);
                case 17:
                    throw new ServiceException(response.StatusMessage);
                default:
                    throw new Exception(response.StatusMessage);
            }
        }
    }
}
