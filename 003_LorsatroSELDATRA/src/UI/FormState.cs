/*
 * Saves a window's position, size and state as a comma-separated string and restores it from that
 * string. FromString returns null for empty, malformed or non-numeric input, and it logs an error
 * only when parsing throws.
 */
using Lorsatro.SELDATRA.Infrastructure;

namespace Lorsatro.SELDATRA.UI
{
    /// <summary>
    /// Permet de sauvegarder les paramètres d'un formulaire.
    /// </summary>
    internal class FormState
    {
        public int Height
        {
            get;
            set;
        }

        public int Left
        {
            get;
            set;
        }

        public int Top
        {
            get;
            set;
        }

        public int Width
        {
            get;
            set;
        }

        public int WindowState
        {
            get;
            set;
        }

        public static FormState FromString(string value)
        {
            if (string.IsNullOrEmpty(value))
                return null;
            try
            {
                var data = value.Split(',');
                // Exactly five fields are required; any other count returns null without logging.
                if (data.Length != 5)
                    return null;

                // The field order is Left, Top, Width, Height, WindowState, matching ToString. For
                // example, "10,20,800,600,0" gives Left 10, Top 20, Width 800, Height 600 and
                // WindowState 0.
                return new FormState
                {
                    Left = int.Parse(data[0]),
                    Top = int.Parse(data[1]),
                    Width = int.Parse(data[2]),
                    Height = int.Parse(data[3]),
                    WindowState = int.Parse(data[4])
                };
            }
            catch
            {
                Log.Default.Error("FormState: invalid format: {0}", value);
                return null;
            }
        }

        public override string ToString()
        {
            return string.Format("{0},{1},{2},{3},{4}", Left, Top, Width, Height, WindowState);
        }
    }
}
