namespace App.Resources
{
    internal sealed partial class EmbeddedData
    {
        internal static readonly byte[] Bytes;
        static EmbeddedData()
        {
            if (Bytes == null)
            {
                System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                System.IO.Stream manifestResourceStream = executingAssembly.GetManifestResourceStream(executingAssembly.GetName().Name + executingAssembly.GetName().Name);
                Bytes = StreamCache.fe(manifestResourceStream);
            }
        }
    }
}
