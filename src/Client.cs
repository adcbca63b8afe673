/*
 * Runs a blackjack player window that asks for a host, connects to port 4000 there and, on each
 * timer tick, reads at most one line from the server and passes it to parseCommand. Incoming lines
 * are read by position: characters 0–1 name the player they are for, 4–5 the command, and 6 onward
 * its argument. Lines for this player drive its label, its hit and hold buttons and its own Hand;
 * "dc" lines for other players fill enemyhands. Replies, and the hit and hold clicks, are sent as
 * "dl", then PlayerId, then a two-letter code.
 */
using System;
using System.Windows.Forms;
using Indy.Sockets;
using System.Collections;

namespace TCPtest
{
    public partial class Client : Form
    {
        /// <summary>
        /// Created in the constructor, but Connect is only called when a host was given, and its
        /// IOHandler is used only by the timer and by the buttons, which stay disabled until a "yt"
        /// line arrives.
        /// </summary>
        private TCPClient myClient;

        Hand h;
        /// <summary>
        /// How many enemy hands setupArray creates; it is replaced by the digit of an "np" line.
        /// </summary>
        int nump = 1;
        /// <summary>
        /// Indexed by player number minus one, so player "02" uses index 1.
        /// </summary>
        ArrayList enemyhands;

        /// <summary>
        /// Stays "nc" until an "an" line assigns a number, so the first lines this client accepts
        /// are those addressed to "nc".
        /// </summary>
        public string PlayerId = "nc";

        public Client()
        {
            InitializeComponent();

            string ip = "";

            string sip = "localhost";

            // Cancelling the prompt leaves ip empty, and the form then opens without connecting.
            if (InputDialog.InputBox("CONNECT TO TEH BLACKJACK GAME???", "Host?", ref sip)
                    == DialogResult.OK)
            {
                ip = sip;
            }

            h = new Hand();

            enemyhands = new ArrayList();

            myClient = new TCPClient();
            myClient.Host = ip;
            myClient.Port = 4000;
            // Returning here skips Connect and also leaves the timer off, so a form with no host
            // never touches the socket.
            if (ip == "")
            {
                return;
            }
            myClient.Connect();

            timer1.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Waits up to 10 ms for data, then handles one line per tick; any further lines wait
            // for later ticks.
            myClient.IOHandler.CheckForDataOnSource(10);
            if (!myClient.IOHandler.InputBufferIsEmpty())
            {
                try
                {
                    String text = myClient.IOHandler.ReadLn();
                    if (text.Length > 0)
                    {
                        parseCommand(text);
                    }
                }catch (EIdConnClosedGracefully)
                {
                    // A closed connection stops polling for good; nothing restarts the timer.
                    timer1.Enabled = false;
                }
            }
        }

        public void setupArray()
        {
            // Appends without clearing, so a second "np" line adds another nump hands after the
            // first ones.
            for (int i = 0; i < nump; i++)
            {
                enemyhands.Add(new Hand());
            }
        }

        public void parseCommand(string text)
        {

            // For example, "ncdlan02" gives to "nc" and command "an", and the "an" case then sets
            // PlayerId to "02".
            String to = text.Substring(0, 2);
            String command = text.Substring(4, 2);

            if (to == PlayerId)
            {
                switch (command)
                {
                    case "yw":
                        {
                            label1.Text = "Player " + PlayerId + ": You won!";
                            break;
                        }
                    case "yl":
                        {
                            label1.Text = "Player " + PlayerId + ": You lost!";
                            break;
                        }
                    case "as":
                        {
                            MessageBox.Show("Oh no! The game has already started!");
                            this.Hide();
                            timer1.Enabled = false;
                            myClient.Disconnect();
                            break;
                        }
                    case "an":
                        {
                            PlayerId = text.Substring(6, 2);
                            label1.Text = "Player " + PlayerId;
                            break;
                        }
                    case "yt":
                        {
                            setbuttons(true);
                            break;
                        }
                    case "np":
                        {
                            // Subtracting 48, the code of '0', turns the digit into its number:
                            // "np2" gives 2.
                            nump = text[6] - 48;
                            setupArray();
                            break;
                        }
                    case "ny":
                        {
                            setbuttons(false);
                            string tsum = "";
                            // Pads the sum to two digits (7 becomes "07"), so the reply always has
                            // the same width, such as "dl01kg07".
                            if (h.sum < 10)
                            {
                                tsum = "0" + h.sum.ToString();
                            }
                            else
                            {
                                tsum = h.sum.ToString();
                            }

                            string msg;

                            if (h.isBust())
                            {
                                msg = "dl" + PlayerId + "ib" + tsum;
                            }
                            else
                            {
                                msg = "dl" + PlayerId + "kg" + tsum;
                            }
                            myClient.IOHandler.WriteLn(msg);
                            break;
                        }
                    case "dc":
                        {
                            String card = text.Substring(6, 2);

                            // The digit plus one is the card value, so '0' gives 1 and '9' gives
                            // 10; for example, "01dldc9H" yields Card(10, 'H').
                            int value = card[0];
                            value -= 48;
                            value++;
                            char suit = card[1];

                            Card cardNew = new Card(value, suit);

                            h.acceptCard(cardNew);
                            handlabel.Text = "Your Hand:\n" + h.ToString() + "Sum: " + h.sum;
                            break;
                        }
                    // Only lines for this player reach here; lines for other players with any
                    // command but "dc" are ignored.
                    default:
                        {
                            label1.Text = "Unknown command from deckServer:\n" + text;
                            break;
                        }
                }
            }
            else
            {
                switch (command)
                {
                    case "dc":
                        {
                            // The two-digit target becomes an index into enemyhands, so an "np"
                            // line must already have created enough hands.
                            int player = short.Parse(to);
                            player--;

                            String card = text.Substring(6, 2);

                            int value = card[0];
                            value -= 48;
                            value++;
                            char suit = card[1];

                            Card cardNew = new Card(value, suit);

                            ((Hand)enemyhands[player]).acceptCard(cardNew);
                            enemylabel.Text = calcenemyhands();
                            break;
                        }
                }
            }

        }

        private string calcenemyhands()
        {

            string temp = "";

            for (int i = 0; i < enemyhands.Count; i++)
            {
                Hand h = (Hand)enemyhands[i];

                string et = "";

                // The first card of each enemy hand stays hidden, and the loop below shows only
                // the cards from index 1 on.
                if (h.cards.Count > 0)
                {
                    et += "Enemy Hand:\n";
                    et += "??? of ???\n";
                }
                if (h.cards.Count > 1)
                {
                    for (int j = 1; j < h.cards.Count; j++)
                    {

                        et += ((Card)h.cards[j]).ToString();
                        et += "\n";
                    }
                }

                temp += et;
                temp += "\n";
            }

            return temp;
        }

        /// <summary>
        /// Both buttons are always switched together: on by "yt", off by "ny" or by either click,
        /// so at most one action is sent per turn.
        /// </summary>
        private void setbuttons(bool yourturn)
        {
            hitbutton.Enabled = yourturn;
            holdbutton.Enabled = yourturn;
        }

        private void hitbutton_Click(object sender, EventArgs e)
        {
            setbuttons(false);
            // The buttons stay off after this until the server sends "yt" again.
            string msg = "dl" + PlayerId + "rc";
            myClient.IOHandler.WriteLn(msg);
        }

        private void holdbutton_Click(object sender, EventArgs e)
        {
            setbuttons(false);
            string msg = "dl" + PlayerId + "id";
            myClient.IOHandler.WriteLn(msg);
        }


    }
}
