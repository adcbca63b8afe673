/*
 * Start-up window whose three buttons each open a new, independent window: the deck server, a
 * human client, or the computer-controlled client.
 */
using System;
using System.Windows.Forms;

namespace TCPtest
{
    public partial class Launch : Form
    {
        public Launch()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Each click creates another instance; Show is non-modal, so the launcher stays usable
        /// alongside it.
        /// </summary>
        private void servbutton_Click(object sender, EventArgs e)
        {
            deckServer server = new deckServer();

            server.Show();
            server.Activate();
        }

        private void clientbutton_Click(object sender, EventArgs e)
        {
            Client client = new Client();
            client.Show();
            client.Activate();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            enemy en = new enemy();
            en.Show();
            en.Activate();
        }

        

    }
}
