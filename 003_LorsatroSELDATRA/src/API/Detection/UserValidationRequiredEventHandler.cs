/*
 * A delegate hidden from COM whose handlers may change password and isValidated, both passed by
 * ref.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection {
    [ComVisible(false)]
    public delegate void UserValidationRequiredEventHandler(ref string password, ref bool isValidated);
}
