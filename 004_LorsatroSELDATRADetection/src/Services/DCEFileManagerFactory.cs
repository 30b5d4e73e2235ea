/*
 * Builds a file manager for one deal per call, choosing a stub or a web-service-backed manager
 * that shares the wrapper given at construction.
 */
namespace Lorsatro.SELDATRA.Detection.Services
{
    using Internal;

    public class DCEFileManagerFactory : IDCEFileManagerFactory
    {
        private readonly ServiceWrapper _serviceWrapper;

        public DCEFileManagerFactory(ServiceWrapper serviceWrapper)
        {
            _serviceWrapper = serviceWrapper;
        }

        /// <summary>
        /// Gets the IDCEFileManager instance handling communication with ZALVATRO webservice ...
        /// </summary>
        public IDCEFileManager GetDCEFileManager(int dealId, ExecContext context)
        {
            // The stub flag is read from the context's global settings on every call, so a change
            // affects the next manager built; the stub never receives the service wrapper.
            if (context.DetectionEngine.GlobalSettings.UseStub)
                return new Stub.StubDCEFileManager(dealId, context);

            return new WebDCEFileManager(dealId, _serviceWrapper);
        }
    }
}
