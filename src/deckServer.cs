/*
 * Runs the blackjack dealer: a TCP server on port 4000 that registers players before the game,
 * deals two cards to each at the start, gives turns one player at a time, and finally sends every
 * player a win or lose message. Each connection's reader thread feeds lines into parseCommand,
 * which changes shared state (turn index, done flags, scores) and writes replies. Labels are
 * updated through setters that marshal to the UI thread. Every message starts with six header
 * characters, two each for recipient, sender and command, then any payload. The dealer's id is
 * "dl", and every line sent or received is appended to deck.log.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using Indy.Sockets;

namespace TCPtest
{
    public partial class deckServer : Form
    {
        /// <summary>
        /// clients, dones, scores and connections are parallel lists: index i in each describes the
        /// same player, so entries must be added to all four together.
        /// </summary>
        ArrayList clients = new ArrayList();
        ArrayList dones = new ArrayList();
        ArrayList connections = new ArrayList();

        /// <summary>
        /// Recipient code that marks a line as addressed to the dealer.
        /// </summary>
        String id = "dl";

        ArrayList scores = new ArrayList();

        private delegate void SetTextCallback(string text);

        TCPServer deckServ;

        /// <summary>
        /// Connection most recently written to by advancegame or fingame; the reader thread uses
        /// its own local variable of the same name.
        /// </summary>
        TCPConnection Connection;
        /// <summary>
        /// Hash of the most recently registered connection; a connection whose hash matches it is
        /// not registered again.
        /// </summary>
        int clienthash;


        Deck d;

        int numclients;

        /// <summary>
        /// Index into the parallel lists of the player whose turn it is; it is -1 only between
        /// gamestart and the first advancegame.
        /// </summary>
        int active;
        /// <summary>
        /// Number of players marked done; advancegame ends the game once this reaches the client
        /// count, so it must rise each time a dones entry is set to true.
        /// </summary>
        int numdone; 

        public bool started;

        /// <summary>
        /// Static, so all reader threads and all server instances share one lock around the log
        /// file.
        /// </summary>
        static Object logsync = new Object();

        public deckServer()
        {
            InitializeComponent();
            deckServ = new TCPServer();
            // Listening starts once Active is set; from then on each connection runs
            // deckServ_OnExecute on a server thread.
            deckServ.Bindings.DefaultPort = 4000;
            deckServ.OnExecute += new TIdServerThreadEvent(deckServ_OnExecute);
            deckServ.Active = true;

	    d = new Deck();
	    d.shuffle();
	    refreshthis();

	    writelog(System.DateTime.Now.ToString());
        }

        /// <summary>
        /// For each connection: registers it as a new player if the game has not started, or
        /// refuses it with an "as" message if it has, then reads lines until the peer closes.
        /// </summary>
        private void deckServ_OnExecute(Context AContext)
        {
            TCPConnection Connection = AContext.Connection;

            if (clienthash != Connection.GetHashCode())
            {
                if (started != true)
                {
                // Serialises registration so two joining connections do not interleave their
                // updates to the counter and lists.
                lock (clients)
                {
                clienthash = Connection.GetHashCode();


                String msg = "ncdlan";

                numclients = numclients + 1;

                String cn;

                // Player numbers are padded to two digits to fit the fixed header, e.g. the 3rd
                // player becomes "03" and the 12th "12". The welcome for the 3rd is "ncdlan03",
                // addressed to "nc", the code clients use before they have a number.
                if (numclients < 10)
                {
                    cn = "0";
                    cn += numclients.ToString();
                }
                else
                { 
                    cn = numclients.ToString();
                }

                msg += cn;

                clients.Add(cn);
                dones.Add(false);
                scores.Add(0);
                connections.Add(Connection);

                Connection.IOHandler.WriteLn(msg);

		writelog(msg);

                refreshthis();
                }
                }
                else
                {
                    String msg = "ncdlas";
                    Connection.IOHandler.WriteLn(msg);

		    writelog(msg);
                }
            }

            // Reads until the connection drops; a graceful close clears the local reference, which
            // also ends the loop.
            while ((Connection != null) && (Connection.Connected()))
            {
                try
                {
                    String line = Connection.IOHandler.ReadLn();
		    	writelog(line);
                    parseCommand(line);
                }
                catch (EIdConnClosedGracefully)
                {
                    Connection = null;
                }
            }

            // Redraws the labels after the peer has gone; its entries stay in the lists.
            refreshthis();
        }


        //every thread writes deck.log through here, one at a time
        private void writelog(String msg)
        {
            lock (logsync)
            {
                FileStream logfile = new FileStream("deck.log", FileMode.Append);
                StreamWriter sw = new StreamWriter(logfile);
                sw.WriteLine(msg);
                sw.Close();
                logfile.Close();
            }
        }

        /// <summary>
        /// This setter and the three after it may be called from connection threads; they then
        /// re-invoke themselves on the form's UI thread, and Invoke waits until the label has been
        /// set.
        /// </summary>
        private void SetText(string text)
        {
            if (this.label1.InvokeRequired)
            {
                deckServer.SetTextCallback d =
                    new deckServer.SetTextCallback(SetText);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                this.label1.Text = text;
            }

        }

        private void SetActiveText(string text)
        {
            if (this.activelabel.InvokeRequired)
            {
                deckServer.SetTextCallback d =
                    new deckServer.SetTextCallback(SetActiveText);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                this.activelabel.Text = text;
            }

        }

        private void SetDeckText(string text)
        {
            if (this.decklabel.InvokeRequired)
            {
                deckServer.SetTextCallback d =
                    new deckServer.SetTextCallback(SetDeckText);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                this.decklabel.Text = text;
            }

        }

        private void SetSumText(string text)
        {
            if (this.sumlabel.InvokeRequired)
            {
                deckServer.SetTextCallback d =
                    new deckServer.SetTextCallback(SetSumText);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                this.sumlabel.Text = text;
            }

        }

        /// <summary>
        /// Redraws the deck, player list, active player and scores from current state; it reads
        /// clients[active], so active must be a valid index whenever at least one client exists.
        /// </summary>
        public void refreshthis()
        {
            SetDeckText(d.ToString());
            String tclients = "";

	    
            foreach (String s in clients)
            {
                tclients += s;
                tclients += "\n";
            }

            if (clients.Count > 0)
            {
                SetActiveText((String)clients[active]);
            }

            SetText(tclients);

            {
                String tsums = "";

                foreach (int i in scores)
                {
                    tsums += i;
                    tsums += "\n";
                }
                SetSumText(tsums);
            }
        }

        private void shuffbutton_Click(object sender, EventArgs e)
        {
            d.shuffle();
            refreshthis();
        }

        /// <summary>
        /// Reads the two-character score after the six-character header, e.g. "dl02kg17" parses
        /// "017" to 17; lines shorter than eight characters or with non-numeric score text are
        /// rejected and the score is left at 0.
        /// </summary>
        private static bool tryReadScore(String text, out int score)
        {
            score = 0;
            short parsed;
            if (text.Length < 8 || !short.TryParse("0" + text.Substring(6, 2), out parsed))
            {
                return false;
            }
            score = parsed;
            return true;
        }

        /// <summary>
        /// Handles a line from any player. Lines shorter than the header or not addressed to "dl"
        /// are ignored. The four known commands act only when sent by the active player, while an
        /// unknown command is shown on the form whoever sent it.
        /// </summary>
        public void parseCommand(String text)
        {
            if (text == null || text.Length < 6)
            {
                return;
            }

            String to = text.Substring(0, 2);
            String from = text.Substring(2, 2);
            String command = text.Substring(4, 2);

            if (to == id)
            {
                switch (command)
                {
                    // Request card: deals to the active player, then sends "ny" so the client
                    // replies with its new total.
                    case "rc":
                        {
                            if (from == (String) clients[active])
                            {
                                // Runs before "ny" is written, so the card reaches the client
                                // first and its reported total includes it.
                                dealcard();
                                String sendback = (String)clients[active] + "dlny";
                                ((TCPConnection)connections[active]).IOHandler.WriteLn(sendback);

				//LOGFILE!!!
				writelog(sendback);
                            }
                            break;
                        }
                    // The player stands: it is marked done and sent "ny", so its reply records the
                    // final score and moves the turn on.
                    case "id":
                        {
                            if (from == (String) clients[active])
                            {
                                dones[active] = true;
                                String sendback = (String)clients[active] + "dlny";
                                ((TCPConnection)connections[active]).IOHandler.WriteLn(sendback);

				//LOGFILE!!!
				writelog(sendback);

				numdone = numdone + 1;
                            }
                            break;
                        }
                    // Reply carrying the total of a player still in play: the score is stored and
                    // the turn passes to the next player not yet done.
                    case "kg":
                        {
                            int newscore;
                            if (from == (String) clients[active] && tryReadScore(text, out newscore))
                            {
                                scores[active] = newscore;
                                advancegame();
                            }
                            break;
                        }
                    // Reply when the player's total is over 21: the score is stored, the player is
                    // marked done, and the turn passes on.
                    case "ib":
                        {
                            int newscore;
                            if (from == (String)clients[active] && tryReadScore(text, out newscore))
                            {
                                scores[active] = newscore;
                                dones[active] = true;
				numdone = numdone + 1;
                                advancegame();
                            }
                            break;
                        }
                    default:
                        {
                            SetText("Unknown command from client:\n" + text);
                            break;
                        }
                }
            }

        }

        /// <summary>
        /// Deals the next card to the active player and broadcasts it to every connection, so each
        /// client can track all hands. The value is sent one lower than stored and clients add the
        /// one back, e.g. a stored 7 to player 02 goes out as "02dldc6" followed by the suit.
        /// </summary>
        public void dealcard()
        {

            Card c = d.deal();

            String msg = (String)clients[active] + "dldc" + (c.value - 1) + c.suit;

	    writelog(msg);

            foreach (TCPConnection con in connections)
            {
                con.IOHandler.WriteLn(msg);
            }
        }

        /// <summary>
        /// Starts play: tells each player the player count with "np", deals two rounds so every
        /// player gets two cards in seat order, then hands out the first turn through advancegame.
        /// </summary>
        public void gamestart()
        {

            started = true;

            startButton.Visible = false;

            // Set to -1 so the first advancegame moves to index 0.
            active = -1;

            //first send out allocation message
            for (int i = 0; i < clients.Count; i++)
            {
                String msg = (String)clients[i] + "dlnp" + clients.Count.ToString();
                ((TCPConnection)connections[i]).IOHandler.WriteLn(msg);


	    writelog(msg);

            }



            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < clients.Count; j++)
                {
                    Card c = d.deal();

                    String msg = (String)clients[j] + "dldc" + (c.value - 1) + c.suit;

		    writelog(msg);



                    foreach (TCPConnection con in connections)
                    {
                        con.IOHandler.WriteLn(msg);
                    }

                }
            }

	    advancegame();

        }

        /// <summary>
        /// Moves the turn to the next player not yet done, wrapping from the last index to 0, and
        /// sends that player "yt". E.g. with three players, active 2 and dones [false, true,
        /// false], active wraps to 0 and stays there. Once numdone reaches the client count, the
        /// game ends instead; that check keeps the skip loop from spinning when every player is
        /// done.
        /// </summary>
        public void advancegame()
        {

	    if (numdone < clients.Count)
	    {

                if (active == (clients.Count - 1))
                {
                    active = -1;
                }

                active++;

                while ((bool)dones[active])
                {
                    if (active == (clients.Count - 1))
                    {
                        active = -1;
                    }
                    active++;
                }

		
                String msg = (String)clients[active] + "dlyt";
                Connection = (TCPConnection)connections[active];
                ((TCPConnection)connections[active]).IOHandler.WriteLn(msg);

	    writelog(msg);

                SetActiveText((String)clients[active]);
                refreshthis();

	    }
	    else
	    {
		fingame();
	    }
        }

	/// <summary>
	/// Sends the results: every player over 21 gets "yl"; of the rest, those holding the highest
	/// score get "yw" and the others "yl". Ties at the top all win, e.g. scores 20, 20, 23 and 18
	/// give win, win, lose, lose.
	/// </summary>
	public void fingame()
	{

		String msg;

		//find top score under 21
		int top = 0;

		for (int i = 0; i < clients.Count; i++)
                {
			if ((int)scores[i] > 21)
			{
				msg = (String)clients[i] + "dlyl";
				Connection = (TCPConnection)connections[i];
				Connection.IOHandler.WriteLn(msg);


				writelog(msg);
			}
			else if ((int)scores[i] > top)
			{
				top = (int)scores[i];
			}
		}
		//now send correct messages down the drain >:]
		for (int i = 0; i < clients.Count; i++)
                {
			if ((int)scores[i] <= 21 && (int)scores[i] != top)
			{
				msg = (String)clients[i] + "dlyl";
				Connection = (TCPConnection)connections[i];
				Connection.IOHandler.WriteLn(msg);

				writelog(msg);
			}
		
			if ((int)scores[i] == top)
			{
				msg = (String)clients[i] + "dlyw";
				Connection = (TCPConnection)connections[i];
				Connection.IOHandler.WriteLn(msg);

				writelog(msg);
			}
		}	
		MessageBox.Show("Game Ended.");

	}

        /// <summary>
        /// A game needs at least two connected players; with fewer, only a notice is shown and
        /// nothing changes.
        /// </summary>
        private void startButton_Click(object sender, EventArgs e)
        {
            if (clients.Count > 1)
            {
                refreshthis();
                this.gamestart();
            }
            else if (MessageBox.Show("Not enough clients. Need at least two clients.", "sorries...") == DialogResult.OK)
            {

            }
        }
    }
}
