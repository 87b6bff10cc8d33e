/*
 * Crash dialog that shows an exception's message with an error icon, an email box and three
 * buttons. ShowForException stores the exception, sizes the window to its content and shows it
 * modally. Save writes the detailed report to a chosen file. Send checks the email and passes the
 * report to SendCrashReport. SendCrashReport skips reports already in the error log, sends new
 * ones through the licensing service, logs them and then runs an optional callback. When sending
 * fails, it tells the user to save to a file instead.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Nevron.Draw.Licensing;

namespace Nevron.Nov.Internal
{
    internal class NErrorDialogForm : Form
    {
        /// <summary>
        /// Set by ShowForException and read by both button handlers to build the report.
        /// </summary>
        private System.Exception exception;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.PictureBox iconPictureBox;
        private System.Windows.Forms.TextBox emailTextBox;
        private System.Windows.Forms.FlowLayoutPanel emailPanel;
        private System.Windows.Forms.FlowLayoutPanel buttonPanel;
        private System.ComponentModel.IContainer components;

        public NErrorDialogForm()
        {
            this.InitializeComponent();
            base.Padding = new System.Windows.Forms.Padding(5);

            this.CreateControls();
            // The title names the edition only when NApplication.Instance exists.
            if (Nevron.Nov.UI.NApplication.Instance != null)
            {
                string edition = Nevron.Nov.NLicenseManager.GetProductGroupFriendlyText(Nevron.Nov.ENProductGroup.MyDraw);
                base.Text = "MyDraw " + edition + " Crashed Unexpectedly";
            }
            else
            {
                base.Text = "MyDraw Crashed Unexpectedly";
            }
        }

        public System.Windows.Forms.DialogResult ShowForException(System.Exception exception)
        {
            this.exception = exception;
            this.messageLabel.Text = exception.Message;
            this.UpdateClientSize();
            return base.ShowDialog();
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            // When the email is already filled in, focus moves to the first button, Send, instead
            // of the text box.
            if (!string.IsNullOrEmpty(this.emailTextBox.Text))
            {
                this.buttonPanel.Controls[0].Focus();
            }
        }

        private void CreateControls()
        {
            // Docked controls are laid out in reverse order of adding. The button panel therefore
            // sits at the very bottom, the email panel above it, the icon on the left, and the
            // message fills what remains.
            base.SuspendLayout();

            this.messageLabel = new System.Windows.Forms.Label();
            this.messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageLabel.Padding = new System.Windows.Forms.Padding(5, 0, 0, 5);
            base.Controls.Add(this.messageLabel);

            this.iconPictureBox = new System.Windows.Forms.PictureBox();
            this.iconPictureBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.iconPictureBox.Image = SystemIcons.Error.ToBitmap();
            this.iconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.iconPictureBox.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            base.Controls.Add(this.iconPictureBox);

            this.emailPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.emailPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.emailPanel.WrapContents = false;
            this.emailPanel.AutoSize = true;
            base.Controls.Add(this.emailPanel);

            var emailLabel = new System.Windows.Forms.Label();
            emailLabel.Text = "Your email:";
            // The label is made exactly as wide as its text in the form's font, so the text box
            // follows right after it.
            using (System.Drawing.Graphics graphics = this.CreateGraphics())
            {
                emailLabel.Width = (int)graphics.MeasureString(emailLabel.Text, this.Font).Width;
            }
            emailLabel.TextAlign = ContentAlignment.MiddleRight;
            this.emailPanel.Controls.Add(emailLabel);

            this.emailTextBox = new System.Windows.Forms.TextBox();
            this.emailTextBox.Text = Nevron.Nov.UI.NApplication.Instance.lUnb();
            this.emailTextBox.MinimumSize = new System.Drawing.Size(200, this.emailTextBox.Height);
            this.emailPanel.Controls.Add(this.emailTextBox);

            this.buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.WrapContents = false;
            this.buttonPanel.AutoSize = true;
            this.buttonPanel.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            base.Controls.Add(this.buttonPanel);

            var sendButton = new System.Windows.Forms.Button();
            sendButton.AutoSize = true;
            sendButton.Text = "Send to MyDraw Support";
            // Send has no DialogResult, so clicking it leaves the dialog open until a send
            // succeeds or finds the report already sent.
            sendButton.Click += this.OnSendClick;
            this.buttonPanel.Controls.Add(sendButton);
            
            var saveToFileButton = new System.Windows.Forms.Button();
            saveToFileButton.AutoSize = true;
            // The click handler closes the dialog with OK once the report is saved. (Mono closes a
            // modal form as soon as its DialogResult is set, so the button sets none itself.)
            saveToFileButton.Text = "Save to File...";
            saveToFileButton.Click += this.OnSaveToFileClick;
            this.buttonPanel.Controls.Add(saveToFileButton);

            var closeButton = new System.Windows.Forms.Button();
            closeButton.AutoSize = true;
            closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            closeButton.Text = "Close";
            // Escape triggers Close and ends the dialog with Cancel.
            base.CancelButton = closeButton;
            this.buttonPanel.Controls.Add(closeButton);

            base.ResumeLayout();
        }

        private void UpdateClientSize()
        {
            // Width is the button row plus horizontal padding. Height stacks the buttons, the
            // email row, vertical padding and the taller of message and icon. With buttons 300 by
            // 40, an email row 30 high, padding 5, a 60-high message and a 32-high icon, the
            // client size is 310 by 140.
            base.ClientSize = new Size(
                this.buttonPanel.PreferredSize.Width + this.Padding.Left + this.Padding.Right,
                this.buttonPanel.PreferredSize.Height + this.emailPanel.PreferredSize.Height + this.Padding.Top + this.Padding.Bottom + Math.Max(this.messageLabel.PreferredSize.Height, this.iconPictureBox.PreferredSize.Height));
        }

        private void OnSendClick(object sender, System.EventArgs e)
        {
            string text = this.emailTextBox.Text;
            // An empty email is allowed; a non-empty one must pass IsValidEmail, otherwise DialogResult
            // None keeps the dialog open.
            if (!string.IsNullOrEmpty(text) && !Nevron.Nov.NStringHelpers.IsValidEmail(text))
            {
                MessageBox.Show(
                    "Invalid email address entered.",
                    "Invalid Email",
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Hand);
                base.DialogResult = DialogResult.None;
                return;
            }
            NErrorDialogForm.SendCrashReport(this.emailTextBox.Text, NErrorDialogForm.GetCrashReport(this.exception), () => base.DialogResult = DialogResult.OK);
        }

        private void OnSaveToFileClick(object sender, EventArgs e)
        {
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Save Crash Report to File";
            saveFileDialog.Filter = "MyDraw Crash Reports (*.err)|*.err";
            saveFileDialog.FileName = "MyDrawCrash_" + DateTime.UtcNow.ToString("yyyy_MM_dd_T_hh_mm_ss", CultureInfo.InvariantCulture) + ".err";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string text = NErrorDialogForm.GetCrashReport(this.exception);
                try
                {
                    File.WriteAllText(saveFileDialog.FileName, text);
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    MessageBox.Show(ex.Message, saveFileDialog.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                base.DialogResult = DialogResult.OK;
                return;
            }
            // A cancelled or failed save leaves the dialog open.
        }

        public static void SendCrashReport(string reportedBy, string crashReport, Nevron.Nov.Function onSent)
        {
            var licensingService = new Nevron.Draw.Licensing.NLicensing();
            Nevron.Nov.NErrorLog.hSUd().Then(
                (string errorLog) =>
                {
				    // A report counts as sent when the error log text already contains it.
				    if (errorLog != null && errorLog.Contains(crashReport))
				    {
				        MessageBox.Show(
                            Nevron.Nov.NLoc.Get("This crash report has already been sent."),
						    Nevron.Nov.NLoc.Get("Crash Report Already Sent"),
						    MessageBoxButtons.OK, 
                            MessageBoxIcon.Asterisk);
				        if (onSent != null)
				        {
				            onSent();
				        }
				        return;
				    }
				    string text = crashReport;
				    if (!string.IsNullOrEmpty(reportedBy))
				    {
				        // The reporter's email is appended only to the text sent, after a
				        // separator line.
				        text = text + Environment.NewLine
				            + "==================================================" + Environment.NewLine
				            + "Reported by: " + reportedBy;
				    }
				    try
				    {
				        licensingService.ReportError(
				            "<web-service-password>",
				            ENProduct.MyDrawWindows,
				            text);
				        // The log gets the report without the email, so the duplicate check
				        // matches it later whatever email is given. It is written, and the
				        // callback run, only after ReportError returns without throwing.
				        Nevron.Nov.NErrorLog.LogError(crashReport);
				        if (onSent != null)
				        {
				            onSent();
				        }
				    }
				    catch
				    {
				        NErrorDialogForm.ShowSendFailedMessage();
				    }
                },
                (ex) => NErrorDialogForm.ShowSendFailedMessage()
            );
        }
        
        private static void ShowSendFailedMessage()
        {
            string caption = Nevron.Nov.NLoc.Get("Failed to send crash report");
            string text = Nevron.Nov.NLoc.Get("Please use the \"Save to File\" button of the crash report dialog and send the crash report to support@product.example.");
            MessageBox.Show(
                text,
                caption,
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand);
        }

        private static string GetCrashReport(Exception exception)
        {
            string text = Nevron.Nov.NErrorLog.GetExceptionDetails(exception, true);
            // Only when NApplication.Instance is null is the generic application name in the details replaced
            // with the product edition and the platform name.
            if (Nevron.Nov.UI.NApplication.Instance == null)
            {
                string edition = Nevron.Nov.NLicenseManager.GetProductGroupFriendlyText(Nevron.Nov.ENProductGroup.MyDraw);
                text = text.Replace("NOV Application", "MyDraw " + edition + " for " + Nevron.Nov.ENIntegrationPlatform.WinForms.ToString());
            }
            return text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // NErrorDialogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NErrorDialogForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ErrorDialogForm";
            this.ResumeLayout(false);
        }
    }
}
