/*
 * Holds a colour, a text and a final opacity in public fields, all set by the constructor and
 * freely writable afterwards.
 */
using System.Windows.Media;

namespace SolneZo.utils
{
    public class PlayButtonAnimationUtils
    {
        public Color toColor;
        public string Content;
        public double toOpacityInTheEnd;

        public PlayButtonAnimationUtils(Color toColor, string Content, double toOpacityInTheEnd)
        {
            this.toColor = toColor;
            this.Content = Content;
            this.toOpacityInTheEnd = toOpacityInTheEnd;
        }
    }
}
