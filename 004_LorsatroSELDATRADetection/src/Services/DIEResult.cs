/*
 * An immutable pair of an execution result and the selected DIE, both set once in the constructor
 * and readable only through an IDIEResult reference, since both members are implemented
 * explicitly.
 */
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.API.Detection.UI;

namespace Lorsatro.SELDATRA.Detection.Services
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("d50da4d2-e9bd-46e6-9dd9-5e2bf65ab15f")]
    public class DIEResult : IDIEResult
    {
        private readonly ExecResult _execResult;
        private readonly IDIE _selectedDie;

        /// <summary>
        /// Neither argument is checked, so a null DIE is stored and returned as is.
        /// </summary>
        internal DIEResult(ExecResult execResult, IDIE die)
        {
            _execResult = execResult;
            _selectedDie = die;
        }

        ExecResult IDIEResult.Result
        {
            get { return _execResult; }
        }

        IDIE IDIEResult.SelectedDIE
        {
            get { return _selectedDie; }
        }
    }
}
