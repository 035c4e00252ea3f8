/*
 * Checks a serial number with SKGL. A blank key is refused before any check; any other key is
 * trimmed and validated against SecretPhase. Each outcome returns a flag and a message that the
 * form's button shows in lblMessage.
 */
using System;
using System.Windows.Forms;
using SKGL;

namespace Knock_Detection
{
    public partial class LicenseInternal : Form
    {
        /// <summary>
        /// Passed to SKGL's Validate with every key. Keys are valid only for this phrase.
        /// </summary>
        const string SecretPhase = "Knock_Detection";

        public LicenseInternal()
        {
            InitializeComponent();
        }

        // An empty key is refused before any check; any other key goes to SKGL.
        internal static bool CheckSerial(string key, out string message)
        {
            // Null, empty or whitespace-only input gets a prompt instead of being validated.
            if (string.IsNullOrWhiteSpace(key))
            {
                message = "Please enter your serial number.";
                return false;
            }
            Validate validate = new Validate();
            validate.secretPhase = SecretPhase;
            // Trimming lets a key pasted with surrounding spaces still validate.
            validate.Key = key.Trim();
            if (!validate.IsValid)
            {
                message = "This serial number is not valid.";
                return false;
            }
            message = "Serial number accepted.";
            return true;
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            string message;
            // Only the message is shown; the returned flag is not used here.
            CheckSerial(txtSerial.Text, out message);
            lblMessage.Text = message;
        }
    }
}
