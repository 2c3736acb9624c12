/*
 * Holds the node login and the wireless and wired network settings as public fields that
 * XmlSerializer can write and read. PATH_PARAMETER names the XML file used for them.
 */
namespace NodeToolConfig
{
    public class cls_Parameter
    {
        /// <summary>
        /// This is a relative name, so file APIs resolve it against the current directory.
        /// </summary>
        public const string PATH_PARAMETER = "Parameter.xml";
        public string   Node_IP;
        public string   Node_User;
        public string   Node_Pass;



        public string   wlan_SSID;
        public string   wlan_Pass;
        public string   wlan_mgmt;        
        public string   wlan_IP;
        public int      wlan_CIDR;
        public string   wlan_GW;
        public string   wlan_DNS;

        public string   eth_IP;
        public int      eth_CIDR;
        public string   eth_GW;
        public string   eth_DNS;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor. Empty strings instead of nulls make
        /// every element appear in the saved XML.
        /// </summary>
        public cls_Parameter()
        {
            Node_IP     = "";
            Node_User   = "";
            Node_Pass   = "";

            wlan_SSID   = "";
            wlan_Pass   = "";
            wlan_mgmt   = "";
            wlan_IP     = "";
            wlan_CIDR   = 24;
            wlan_GW     = "";
            wlan_DNS    = "";

            eth_IP      = "";
            eth_CIDR    = 24;
            eth_GW      = "";
            eth_DNS     = "";



        }

    }
}
