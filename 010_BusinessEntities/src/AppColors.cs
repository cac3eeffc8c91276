/*
 * Holds one RGB color, as an instance field, for label text.
 */
using System.Drawing;

namespace Business.Entities
{
    public class AppColors
    {
        public Color LabelText = Color.FromArgb(80, 110, 170);
    }
}
