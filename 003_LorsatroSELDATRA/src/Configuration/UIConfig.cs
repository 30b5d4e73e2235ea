/*
 * Stores window position and size per form in the shared Common user section, one FormStateElement
 * per key, with the state kept as the string from FormState.ToString and read back with
 * FormState.FromString. Changes stay in memory until Save on the base class writes the file.
 */
using System.Configuration;
using Lorsatro.SELDATRA.UI;

namespace Lorsatro.SELDATRA.Configuration
{
    /// <summary>
    /// UI konfigurace obsahuje informace o pozici a velikosti uložených oken.
    /// Objekt je konkrétně určen k serializaci a uková do sekce user.config souboru.
    /// </summary>
    internal class UIConfig : UserConfigBase
    {
        /// <summary>
        /// Returns false with state null when the key is null or empty, when no element has that
        /// key, or when FromString gives null for its data.
        /// </summary>
        public bool GetWindowState(string key, out FormState state)
        {
            state = null;

            if (string.IsNullOrEmpty(key))
                return false;

            FormStateElement formState = CommonUserSection.Forms[key];
            if (formState != null)
            {
                state = FormState.FromString(formState.Data);
            }

            return state != null;
        }

        public void RemoveFormState(string formId)
        {
            CommonUserSection.Forms.Remove(formId);
        }

        public void SetWindowState(string key, FormState state)
        {
            Enforce.NotEmptyOrWhiteSpace(key);
            Enforce.NotNull(state);
            
            FormStateElement formState = new FormStateElement();
            formState.Id = key;
            formState.Data = state.ToString();

            // Nothing reaches disk here; the caller must call Save afterwards.
            CommonUserSection.Forms.Add(formState);
        }

        #region Abstract members

        /// <summary>
        /// Forms are already copied by the base CopyConfig, so there is nothing extra to copy here.
        /// </summary>
        protected override void CustomCopyConfig(System.Configuration.Configuration fromConfig, System.Configuration.Configuration toConfig)
        {
        }

        #endregion
    }
}
