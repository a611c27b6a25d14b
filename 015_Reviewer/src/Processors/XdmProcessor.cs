using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;

namespace Reviewer.Processors
{
    /// <summary>
    /// Puts the patients' IHE XDM documents on the disc image: each folder of xdsDocumentPath
    /// named after one of the patient IDs is copied to tempDir/IHE_XDM, and INDEX.HTM at the
    /// root links to them. Nothing is written when no patient has documents.
    /// </summary>
    public class XdmProcessor : ProcessorBase
    {
        private readonly StringCollection patientIds;
        private readonly string xdsDocumentPath;
        private readonly string tempDir;

        public XdmProcessor(StringCollection patientIds, string xdsDocumentPath, string tempDir)
        {
            this.patientIds = patientIds;
            this.xdsDocumentPath = xdsDocumentPath;
            this.tempDir = tempDir;
        }

        protected override void process()
        {
            StringBuilder index = new StringBuilder("<html><body>\n");
            int done = 0;
            int copied = 0;
            foreach (string patientId in patientIds)
            {
                if (cancelPending)
                    return;
                string source = string.IsNullOrEmpty(xdsDocumentPath) ? null : Path.Combine(xdsDocumentPath, patientId);
                if (source != null && Directory.Exists(source))
                {
                    string submission = Path.Combine("IHE_XDM", string.Format("SUBSET{0:D2}", ++copied));
                    foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
                    {
                        string target = Path.Combine(tempDir, submission, file.Substring(source.Length + 1));
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        File.Copy(file, target, true);
                        index.AppendFormat("<a href=\"{0}\">{1}</a><br/>\n", Path.Combine(submission, file.Substring(source.Length + 1)).Replace('\\', '/'), Path.GetFileName(file));
                    }
                }
                progress(++done, patientIds.Count, Localization.LocalizationHelper.GetString("WritingFile0Of1", done, patientIds.Count));
            }
            if (copied > 0)
                File.WriteAllText(Path.Combine(tempDir, "INDEX.HTM"), index.Append("</body></html>\n").ToString());
        }
    }
}
