using System.Reflection;

namespace Renralio.Tests
{
    /// <summary>
    /// Reaches a screen's controls through the fields its designer code fills (their names are
    /// hidden strings).
    /// </summary>
    internal static class Screen
    {
        public static T Find<T>(object screen, string field)
        {
            return (T)screen.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
        }
    }
}
