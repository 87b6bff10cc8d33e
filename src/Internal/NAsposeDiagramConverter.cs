/*
 * Converts diagram file bytes between formats with Aspose.Diagram. Format strings are checked
 * against Aspose's load and save format enumerations through TryParseFormat, the input is read
 * into a Diagram from memory and written back out as a new byte array. SetLicense hands a licence
 * stream to Aspose's License.
 */
using System;
using System.IO;

using Nevron.Nov.Dom;
using Nevron.Nov.IO;
using Nevron.Nov.UI;

using Aspose.Diagram;

namespace Nevron.Nov.Internal
{
    /// <summary>
    /// Aspose based MS Visio file exporter/importer.
    /// </summary>
    internal class NAsposeDiagramConverter : NDiagramConverter
    {
        /// <summary>
        /// True when TryParseFormat can map the format string to a LoadFileFormat value, so this
        /// format can be read.
        /// </summary>
        public override bool CanLoad(string format)
        {
            LoadFileFormat loadFormat;
            return TryParseFormat<LoadFileFormat>(format, out loadFormat);
        }

        public override bool CanSave(string format)
        {
            SaveFileFormat saveFormat;
            return TryParseFormat<SaveFileFormat>(format, out saveFormat);
        }

        /// <summary>
        /// Both formats are checked before any bytes are read, so an unknown format throws
        /// NotSupportedException without loading the diagram. The diagram is read from an in-memory
        /// copy of the input, saved into a second memory stream, and that stream's contents are
        /// returned.
        /// </summary>
        public override  byte[] Convert(byte[] data, string inputFormat, string outputFormat)
        {
            LoadFileFormat loadFormat;
            if (!TryParseFormat<LoadFileFormat>(inputFormat, out loadFormat))
                throw new NotSupportedException(string.Format(NLoc.Get("'{0}' is a not supported input file format."), inputFormat));

            SaveFileFormat saveFormat;
            if (!TryParseFormat<SaveFileFormat>(outputFormat, out saveFormat))
                throw new NotSupportedException(string.Format(NLoc.Get("'{0}' is a not supported output file format."), outputFormat));
        
            Diagram diagram;
            using (MemoryStream ms = new MemoryStream(data))
                diagram = new Diagram(ms, loadFormat);

            using (MemoryStream ms = new MemoryStream())
            {

                diagram.Save(ms, saveFormat); 

                return ms.ToArray();
            }
        }

        protected override void SetLicense(Stream licenseStream)
        {
            Aspose.Diagram.License license = new Aspose.Diagram.License();

            license.SetLicense(licenseStream);
        }

    }
}
