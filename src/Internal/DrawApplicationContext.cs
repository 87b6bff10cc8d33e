/*
 * Start-up and error handling for the main form, built on NApplicationContextBase with the MyDraw
 * product group and the license flag. Unhandled exceptions passed to HandleException go to the program's
 * error dialog. On start-up, OnStartUp ends the thread when NApplication.hISb is set. Otherwise it
 * installs two services and starts loading the family tree library before the base start-up
 * continues.
 */
namespace Nevron.Nov.Internal
{
    internal class DrawApplicationContext : NApplicationContextBase
    {
        private static readonly bool updateLicenseState;

        public DrawApplicationContext(System.Windows.Forms.Form mainForm)
            : base(
                mainForm,
                Nevron.Nov.ENProductGroup.MyDraw,
                updateLicenseState
            ) { }

        protected override void HandleException(System.Exception exception)
        {
            Nevron.Nov.Office.Draw.Program.ShowErrorDialog(exception);
        }

        protected override void OnStartUp(Nevron.Nov.NUndefined arg)
        {
            if (updateLicenseState)
            {
                Nevron.Nov.UI.NApplication.Instance.jvnb.ArUd(Nevron.Nov.UI.NApplication.hISb);
            }
            if (Nevron.Nov.UI.NApplication.hISb)
            {
                base.ExitThread();
            }
            else
            {
                rnOb.tQOb = new bjpb();
                AvOG.MvOG = new rlpb();
                Nevron.Nov.IO.NFile file = Nevron.Nov.IO.NFileSystem.Current
                    .GetFile(
                        Nevron.Nov.IO.NPath.Current.Combine(
                            "ShapeLibraries",
                            "Family Tree",
                            "Family Tree Shapes.nlb"));
                Nevron.Nov.Diagram.Formats.NDrawingFormat.Gedcom.LoadFamilyTreeLibraryFromFileAsync(file);
                base.OnStartUp(arg);
            }
        }
    }
}
