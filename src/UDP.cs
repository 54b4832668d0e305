/*
 * Listens on a configured UDP port and checks each datagram for any of the comma-separated ASCII
 * markers held in the settings. read starts the first asynchronous receive on the shared static
 * client. recv completes it, hands the first matching marker to the main form and, outside manual
 * mode, triggers a cut. It then logs the payload and re-arms itself.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net;

namespace AutoRecorder
{
    static class UDP
    {
        public static UdpClient Client = new UdpClient(Sett.getSettings.udpPort);
        private static int SearchBytes(byte[] haystack, byte[] needle)
        {
            // Naive byte-wise scan returning the first match offset, or -1; an empty needle
            // matches at 0, so the split drops empty markers.
            for (int i, x = 0; x <= haystack.Length - needle.Length; x++)
            {
                for (i = 0; i < needle.Length; i++)
                    if (needle[i] != haystack[x + i])
                        break;

                // i reaches needle.Length only if no byte mismatched, meaning a full match at
                // offset x.
                if (i == needle.Length)
                    return x;
            }
            return -1;
        }
        public static void read()
        {
            try
            {
                Client.BeginReceive(recv, null);
            }
            catch (Exception ex)
            {
                Log.addSting(ex.ToString(), 2);
                // Errors when starting to listen are logged and shown to the user, while errors in
                // recv are only logged.
                MessageBox.Show(ex.ToString(), Log.log_header[3],
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private static void recv(IAsyncResult res)
        {
            try
            {
                IPEndPoint RemoteIpEndPoint = new IPEndPoint(IPAddress.Any, 0);
                Byte[] received = Client.EndReceive(res, ref RemoteIpEndPoint);
                string[] umd_split = Sett.getSettings.umd.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string s in umd_split)
                    if (SearchBytes(received, Encoding.ASCII.GetBytes(s)) != -1)
                    {
                        // Leading '1' characters are stripped before storing, so a marker "11CAM2"
                        // is stored as "CAM2".
                        mainForm.packet = s.TrimStart('1');
                        if (!mainForm.manMode)
                            mainForm.cut();
                        // Only the first matching marker in settings order is used, even if
                        // several occur in the packet.
                        break;
                    }
                // The raw payload is logged whether or not any marker matched.
                Log.addSting(Encoding.ASCII.GetString(received), 3);
            }
            catch (Exception ex)
            {
                Log.addSting(ex.ToString(), 2);
            }
            // Re-arming the receive here keeps listening continuous, also after a failed receive.
            Client.BeginReceive(recv, null);
        }
    }
}
