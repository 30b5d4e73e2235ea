/*
 * Pairs an execution result with the selected deal for COM clients. Both values are fixed at
 * construction. They are exposed only through explicit IDealResult members, so callers must go
 * through that interface.
 */
using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.API.Detection.UI;

namespace Lorsatro.SELDATRA.Detection.Services
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("5d46e563-1b8f-490a-b95b-62305d73af35")]
    public class DealResult : IDealResult
    {
        private readonly ExecResult _execResult;
        private readonly IDeal _selectedDeal;

        internal DealResult(ExecResult execResult, IDeal deal)
        {
            _execResult = execResult;
            _selectedDeal = deal;
        }

        #region IDealResult Members

        ExecResult IDealResult.Result
        {
            get { return _execResult; }
        }

        IDeal IDealResult.SelectedDeal
        {
            get { return _selectedDeal; }
        }

        #endregion
    }
}
