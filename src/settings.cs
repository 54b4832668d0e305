/*
 * Saves the settings' public fields as XML and reads them back. Save writes the current instance
 * to a file and can first keep the old file as a ".bak" copy; Load creates the file from the
 * calling instance's values when it is missing, then returns a new deserialized instance rather
 * than changing the caller. Errors during serializing or deserializing are swallowed, so a failed
 * load returns an instance holding the field defaults below.
 */
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Collections.Generic;

namespace AutoRecorder
{
    public class settings
    {
        public void Save(string file, bool BackUp)
        {
            // The backup overwrites any earlier ".bak" file and is skipped when there is nothing
            // yet to copy.
            if (BackUp && System.IO.File.Exists(file))
                System.IO.File.Copy(file, file+".bak", true);

            XmlSerializer mySerializer = new XmlSerializer(typeof(settings));
            // FileMode.Create truncates an existing file, so the new XML fully replaces the old
            // contents.
            FileStream myWriter = new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.Read | FileShare.Write | FileShare.Delete);
            try
            {
                mySerializer.Serialize(myWriter, this);
                myWriter.Flush();
            }
            catch
            {
            }
            if (myWriter != null) myWriter.Dispose();
        }

        public settings Load(string file)
        {
            // Saving first means the open below finds a file; it writes the caller's current
            // values, which need not be the defaults.
            if (!System.IO.File.Exists(file))
                this.Save(file, false);

            XmlSerializer mySerializer = new XmlSerializer(typeof(settings));
            settings configRow = new settings();
            FileStream myReader = new FileStream(file, System.IO.FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete);
            try
            {
                configRow = (settings)mySerializer.Deserialize(myReader);
            }
            catch
            {
            }
            if (myReader != null) myReader.Dispose();
            return configRow;
        }

        public List<string> time;
        public List<string> action;

        public string mainREC = "-f decklink -i \"DeckLink Studio 2@9\" -loglevel error -f mp4 -movflags frag_keyframe "+
        "-c:v mpeg2video -pix_fmt yuv422p -b:v 10M -vf fps=30 "+
        "-s 1280x720 -g 30 -g 12 -mbd rd -trellis 1 -flags +mv0 -cmp 0 -subcmp 2 "+
        "-c:a aac -b:a 128K -ar 48000 -y";

        public string pathREC = Application.StartupPath;
        public string pathCUT = Application.StartupPath;

        public double deltaIn = 750;
        public double deltaOut = 750;

        public int udpPort = 5000;
        public string umd = "1CAM1,1CAM2,1CAM3";
        public int debonceTime = 3000;

        public int log_limit = 102400;

        public bool schedulEnable = false;
    }
}
