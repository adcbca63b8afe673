using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TCPtest.Tests
{
    // One round on the real deckServer, which binds port 4000 for the whole test process:
    // a Client played through its buttons and an enemy connect at once (between them, a Client and
    // an enemy whose host prompts are cancelled open without joining), then a Client joins late.
    public class Round
    {
        public deckServer server;
        public Client human, late;
        public enemy ai;
        public Form[] cancelled;
        int cancels;
        public bool hit, held;
        public string[] log;
        List<Form> dialogs = new List<Form>();

        public Round()
        {
            File.Delete("deck.log");
            server = (deckServer)OnNewThread(delegate { return new deckServer(); });
            // The server's window stays busy while a host prompt is open on the players' thread
            // (Mono's caret is not safe across threads). Meanwhile both players connect,
            // so that the server handles their two connections at the same time.
            Busy(delegate { return ai != null; });
            OnNewThread(delegate
            {
                Answer();
                human = new Client();
                human.Show();
                cancels = 2;
                cancelled = new Form[] { new Client(), new enemy() };
                foreach (Form f in cancelled)
                {
                    f.Show();
                }
                ai = new enemy();
                return ai;
            });
            Until(delegate { return ai != null && ai.PlayerId != "nc"; });
            Thread.Sleep(1000); // a moment later, as a person would, Start Game
            server.Invoke((MethodInvoker)delegate { ((Button)server.Controls["startButton"]).PerformClick(); });
            Busy(delegate { return late != null; });
            human.Invoke((MethodInvoker)delegate { late = new Client(); late.Show(); });

            Until(delegate
            {
                human.Invoke((MethodInvoker)delegate
                {
                    Button b = (Button)human.Controls[hit ? "holdbutton" : "hitbutton"];
                    if (b.Enabled)
                    {
                        b.PerformClick();
                        held = hit;
                        hit = true;
                    }
                });
                return human.Controls["label1"].Text.Contains(": You");
            });
            // the five host prompts, the late joiner's message, and last the server's "Game Ended."
            Until(delegate { lock (dialogs) return dialogs.Count == 7; });
            log = File.ReadAllLines("deck.log");
        }

        void Busy(Func<bool> until)
        {
            server.BeginInvoke((MethodInvoker)delegate { Until(until); });
        }

        // a timer of the players' thread that answers its host prompts and message boxes
        // (cancelling the next prompts while cancels lasts), and counts the server's message box too
        void Answer()
        {
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
            answer.Interval = 50;
            answer.Tick += delegate
            {
                lock (dialogs)
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !dialogs.Contains(f)).ToArray())
                    {
                        dialogs.Add(f);
                        if (!f.InvokeRequired)
                        {
                            ((Button)(cancels-- > 0 ? f.CancelButton : f.AcceptButton)).PerformClick();
                        }
                    }
                }
            };
            answer.Start();
        }

        static Form OnNewThread(Func<Form> make)
        {
            Form made = null;
            Thread t = new Thread(delegate ()
            {
                Form f = make();
                f.Show();
                made = f;
                Application.Run();
            });
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
            Until(delegate { return made != null; });
            return made;
        }

        public static void Until(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException();
                }
                Thread.Sleep(50);
            }
        }
    }

    public class RoundTests : IClassFixture<Round>
    {
        Round round;

        public RoundTests(Round r)
        {
            round = r;
        }

        int Count(string start)
        {
            return round.log.Count(l => l.StartsWith(start));
        }

        // the sum of the cards deck.log shows the server dealing to a player
        int Dealt(string id)
        {
            return round.log.Where(l => l.StartsWith(id + "dldc")).Sum(l => l[6] - '0' + 1);
        }

        // the last sum that a player reported at the end of a turn
        int Reported(string id)
        {
            return int.Parse(round.log.Last(l => l.StartsWith("dl" + id + "kg") || l.StartsWith("dl" + id + "ib")).Substring(6, 2));
        }

        // "yw" for the players with the top sum not over 21, "yl" for the others
        string Decided(string id)
        {
            int top = new[] { "01", "02" }.Select(Reported).Where(s => s <= 21).DefaultIfEmpty(0).Max();
            return Reported(id) == top ? "yw" : "yl";
        }

        string Told(string id)
        {
            return round.log.Single(l => l == id + "dlyw" || l == id + "dlyl").Substring(4);
        }

        [Fact]
        public void PlayersThatConnectAtOnceEachPlayTheirTurns()
        {
            Assert.Equal(new[] { "01", "02" }, new[] { round.human.PlayerId, round.ai.PlayerId }.OrderBy(p => p));
            foreach (string id in new[] { "01", "02" })
            {
                Assert.Equal(1, Count("ncdlan" + id));
                Assert.True(Count(id + "dlyt") > 0);
                Assert.Equal(Count(id + "dlyt"), Count("dl" + id + "rc") + Count("dl" + id + "id"));
            }
        }

        [Fact]
        public void ClientPlaysThroughHitAndHoldAndIsToldTheResult()
        {
            string id = round.human.PlayerId;
            Assert.True(round.hit);
            Assert.Equal(1, Count("dl" + id + "rc"));
            Assert.Equal(round.held ? 1 : 0, Count("dl" + id + "id"));
            Assert.EndsWith("Sum: " + Reported(id), round.human.Controls["handlabel"].Text);
            Assert.Contains("??? of ???", round.human.Controls["enemylabel"].Text);
            string result = Decided(id) == "yw" ? "You won!" : "You lost!";
            Assert.Equal("Player " + id + ": " + result, round.human.Controls["label1"].Text);
        }

        [Fact]
        public void EnemyHitsUntilOverItsLimitAndIsToldTheResult()
        {
            string id = round.ai.PlayerId;
            Assert.Equal(Dealt(id), Reported(id));
            Assert.True(Reported(id) > round.ai.max);
            Assert.Equal(Count(id + "dldc") - 2, Count("dl" + id + "rc"));
            Assert.Equal(Decided(id), Told(id));
        }

        [Fact]
        public void LateJoinerIsToldTheGameHasStarted()
        {
            Assert.Equal(1, Count("ncdlas"));
            Assert.Equal("nc", round.late.PlayerId);
            Assert.False(round.late.Visible);
        }

        [Fact]
        public void PlayersWhoseHostPromptIsCancelledOpenWithoutConnecting()
        {
            Assert.All(round.cancelled, f => Assert.True(f.Visible));
            Assert.Equal(3, round.log.Count(l => l.StartsWith("ncdl")));
        }

        [Fact]
        public void DeckLogHoldsEveryLineOfTheRoundOnce()
        {
            DateTime started;
            Assert.True(DateTime.TryParse(round.log[0], out started));
            int turns = round.log.Count(l => l.EndsWith("dlyt"));
            Assert.Equal(turns, round.log.Count(l => l.EndsWith("dlny")));
            Assert.Equal(turns, new[] { "01", "02" }.Sum(id => Count("dl" + id + "kg") + Count("dl" + id + "ib")));
            foreach (string id in new[] { "01", "02" })
            {
                Assert.Equal(1, Count(id + "dlnp2"));
                Assert.Equal(Dealt(id), Reported(id));
                Assert.Equal(Decided(id), Told(id));
            }
        }
    }
}
