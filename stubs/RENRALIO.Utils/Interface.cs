// Stand-ins for the maker's user-interface helpers, which can't be had: the host icon, the
// localisation type and sound. Sound is a device: Play does nothing.
using System.Drawing;

namespace RENRALIO.Utils
{
    public static class IconRoutines
    {
        public static Icon HostIcon
        {
            get { return SystemIcons.Application; }
        }
    }

    public enum PlaySoundFlags
    {
        Async = 1
    }

    public static class Sound
    {
        public static void Play(string name, PlaySoundFlags flags)
        {
        }
    }
}

namespace Servers.Core.ResxFramework
{
    /// <summary>
    /// The language a form is shown in; the forms only hold it.
    /// </summary>
    public sealed class LocalizationLanguage
    {
    }
}
