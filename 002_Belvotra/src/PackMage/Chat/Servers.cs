/*
 * Pairs a server name with its address text as a value type.
 */
namespace Belvotra.PackMage.Chat
{
    public struct Servers
    {
        public string Name;
        public string UriString;

        /// <summary>
        /// Stores both arguments unchanged; the URI text is not validated.
        /// </summary>
        public Servers(string name,string uri)
        {
            Name = name;
            UriString = uri;
        }
    }
}
