/*
 * Tests two logging hubs, AsMessageManager and the older MessageManager. They cover category masks
 * on events, forwarding between chained hubs with source and trace, file loggers and ring-buffered
 * log files, focused unconfirmed messages, cyclic messages and category print names. Each test
 * builds its own hubs. The file tests write below a random temp folder and delete that folder when
 * they finish.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AS.Logging;
using Xunit;

namespace Foundation.Tests
{
    public class LoggingTests
    {
        /// <summary>
        /// Returns a path one level below a randomly named folder in the temp directory. Nothing
        /// here creates either folder, so the loggers are relied on to create them. Deleting the
        /// parent with Path.GetDirectoryName removes all the test's logs at once.
        /// </summary>
        static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "aslog_" + Path.GetRandomFileName());
            return Path.Combine(dir, "sub");
        }

        [Fact]
        public void PostedMessageReachesTheHubUnlessMasked()
        {
            // The event filter masks DEBUG4 from NewMessage. Of the two posts, only INFO raises
            // the event, so Single() holds. Source carries the posting hub's name.
            var hub = new AsMessageManager("HUB") { NewMessageEventCategoryFilter = (int)AsMessageCategory.DEBUG4 };
            var got = new List<AsMessage>();
            hub.NewMessage += (s, e) => got.Add(e);
            hub.addMsg(AsMessageCategory.INFO, "hello");
            hub.addMsg(AsMessageCategory.DEBUG4, "noise");
            Assert.Equal("hello", got.Single().Text);
            Assert.Equal("HUB", got[0].Source);
        }

        [Fact]
        public void ChainedHubsForwardWithTraceAndFilters()
        {
            // Three hubs form a chain C -> B -> A, because addObserver makes the argument receive
            // the caller's messages. C's out filter drops DEBUG4 before it leaves C. A's in filter
            // drops DEBUG2 on arrival. Only INFO passes both.
            var a = new AsMessageManager("A") { ObserverInCategoryFilter = (int)AsMessageCategory.DEBUG2 };
            var b = new AsMessageManager("B");
            var c = new AsMessageManager("C") { ObserverOutCategoryFilter = (int)AsMessageCategory.DEBUG4 };
            c.addObserver(b);
            b.addObserver(a);
            var atA = new List<AsMessage>();
            a.NewMessage += (s, e) => atA.Add(e);

            c.addMsg(AsMessageCategory.INFO, "up");
            c.addMsg(AsMessageCategory.DEBUG4, "out-masked");
            c.addMsg(AsMessageCategory.DEBUG2, "in-masked");
            Assert.Equal("up", atA.Single().Text);
            // The trace lists the hubs the message passed, "B.C", and leaves out the receiving hub
            // A. Source stays C.
            Assert.Equal("B.C", atA[0].Trace);
            Assert.Equal("C", atA[0].Source);

            // With the link from B to A gone, a new post from C no longer reaches A, so the list
            // still holds one message.
            b.removeObserver(a);
            c.addMsg(AsMessageCategory.INFO, "gone");
            Assert.Single(atA);
        }

        [Fact]
        public void HubWritesLogFileAndRingBufferKeepsNewestFiles()
        {
            string dir = TempDir();
            string file = Path.Combine(dir, "hub.log");
            var hub = new AsMessageManager("HUB")
            {
                FileLogger = new AsFileLogger(file),
                FileLoggerCategoryFilter = (int)AsMessageCategory.DEBUG1
            };
            hub.FileLogger.startLogging("start");
            hub.addMsg(AsMessageCategory.WARNING, "hot");
            hub.addMsg(AsMessageCategory.DEBUG1, "skipped");
            hub.addMsg(new AsMessage(AsMessageCategory.ERROR, "broken", "X.Y"));
            hub.FileLogger.Dispose();
            string[] lines = File.ReadAllLines(file);
            Assert.EndsWith(": WARNING: hot", lines[3]);
            // A message posted with its own trace "X.Y" logs that trace between the padded
            // category name and the text.
            Assert.EndsWith(": ERROR  : X.Y: broken", lines[4]);
            Assert.Equal(5, lines.Length);
            // After Dispose the logger refuses further lines and throws ObjectDisposedException.
            Assert.Throws<System.ObjectDisposedException>(() => hub.FileLogger.logLine("x", false));

            var ring = new AsFileLoggerRingBuf(Path.Combine(dir, "Log_"), 200, 2);
            for (int i = 0; i < 12; i++)
                ring.logLine(i.ToString().PadRight(60, '.'), false);     // four lines fill a 200-byte file
            ring.Dispose();
            string[] names = Directory.GetFiles(dir, "Log_*").Select(Path.GetFileName).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "Log_0002.log", "Log_0003.log" }, names);
            Assert.StartsWith("11.", File.ReadAllLines(Path.Combine(dir, "Log_0003.log")).Last());
            Directory.Delete(Path.GetDirectoryName(dir), true);
        }

        [Fact]
        public void UnconfirmedMessageStaysFocusedUntilConfirmed()
        {
            // Only the ERROR category is focused until confirmed. The INFO post raises no event,
            // and the ERROR message returned by addMsg is the same instance that
            // FocusedMessageAdded delivers.
            var hub = new AsMessageManager("HUB") { UnconfirmedMessageFocusedCategories = (int)AsMessageCategory.ERROR };
            var added = new List<AsMessage>();
            var removed = new List<AsMessage>();
            hub.FocusedMessageAdded += (s, e) => added.Add(e);
            hub.FocusedMessageRemoved += (s, e) => removed.Add(e);

            hub.addMsg(AsMessageCategory.INFO, "plain");
            AsMessage err = hub.addMsg(AsMessageCategory.ERROR, "fault");
            Assert.Same(err, added.Single());
            Assert.True(err.IsConfirmRequested);
            Assert.Equal(1, hub.UnconfirmedMessageCount);
            Assert.Same(err, hub.UnconfirmedMessages.Single());
            Assert.Same(err, hub.FocusedMessages.Single());

            // Confirming the message itself updates its hub. FocusedMessageRemoved fires with it,
            // and both the focused and the unconfirmed counts drop to zero.
            err.setConfirmed();
            Assert.Same(err, removed.Single());
            Assert.Equal(0, hub.FocusedMessageCount);
            Assert.Equal(0, hub.UnconfirmedMessageCount);
        }

        [Fact]
        public void CyclicMessageLogsBeginActiveAndEnd()
        {
            var hub = new AsMessageManager("HUB");
            var texts = new List<string>();
            hub.NewMessage += (s, e) => texts.Add(e.Text);

            // The same cyclic message is re-added in each pass. The NewMessage texts show it
            // begins once, not once per pass.
            hub.addCyclicMsg(AsMessageCategory.WARNING, "overheat");
            hub.cyclePass();
            hub.addCyclicMsg(AsMessageCategory.WARNING, "overheat");
            hub.cyclePass();
            Assert.Equal(1, hub.ActiveMessageCount);
            Assert.Equal("overheat", hub.ActiveMessages.Single().Text);
            // logActiveMessages logs the "AKTIV : " line for each active message. The following
            // pass has no re-add, so the message ends with "ENDE  : " and leaves the active list.
            hub.logActiveMessages();
            hub.cyclePass();
            Assert.Equal(0, hub.ActiveMessageCount);
            Assert.Equal(new[] { "BEGINN: overheat", "AKTIV : overheat", "ENDE  : overheat" }, texts);
        }

        [Fact]
        public void CategoryPrintNames()
        {
            // Print names are padded to seven characters. A combined flag value has no name and
            // yields "UNBEKANNT" without padding, and the legacy MessageManager behaves the same,
            // including for 0.
            Assert.Equal("ERROR  ", AsMessageManager.GetCategoryPrintName(AsMessageCategory.ERROR));
            Assert.Equal("WARNING", AsMessageManager.GetCategoryPrintName(AsMessageCategory.WARNING));
            Assert.Equal("INFO   ", AsMessageManager.GetCategoryPrintName(AsMessageCategory.INFO));
            Assert.Equal("DEBUG4 ", AsMessageManager.GetCategoryPrintName(AsMessageCategory.DEBUG4));
            Assert.Equal("UNBEKANNT", AsMessageManager.GetCategoryPrintName(AsMessageCategory.ERROR | AsMessageCategory.INFO));
            Assert.Equal("DEBUG1 ", MessageManager.GetCategoryPrintName(MessageCategory.DEBUG1));
            Assert.Equal("UNBEKANNT", MessageManager.GetCategoryPrintName((MessageCategory)0));
        }

        [Fact]
        public void LegacyHubsLogAndForwardWithTrace()
        {
            string dir = TempDir();
            // Legacy hubs are chained through events: A and C subscribe their onNewMessage to B's
            // NewMessage. B's out filter drops DEBUG4, and A's in filter drops DEBUG2.
            var b = new MessageManager("B") { FileLogger = new FileLogger(Path.Combine(dir, "b.log")), ObserverOutCategoryFilter = (int)MessageCategory.DEBUG4 };
            var a = new MessageManager("A") { ObserverInCategoryFilter = (int)MessageCategory.DEBUG2 };
            b.NewMessage += a.onNewMessage;
            var atA = new List<MessageManager.Message>();
            a.NewMessage += atA.Add;
            // a second hub beside A: its trace holds B, not A
            var c = new MessageManager("C");
            b.NewMessage += c.onNewMessage;
            var atC = new List<MessageManager.Message>();
            c.NewMessage += atC.Add;

            b.addMsg(MessageCategory.INFO, "up");
            b.addMsg(MessageCategory.DEBUG4, "out-masked");
            b.addMsg(MessageCategory.DEBUG2, "in-masked");
            Assert.Equal("up", atA.Single().Text);
            // The legacy trace puts the receiving hub first, "A.B". The newer hub above gives
            // "B.C" without the receiver.
            Assert.Equal("A.B", atA.Single().Trace);
            // C has no in filter, so it receives both "up" and "in-masked", each traced as "C.B".
            Assert.Equal(new[] { "C.B", "C.B" }, atC.Select(m => m.Trace));
            b.FileLogger.Dispose();
            Assert.Equal(3, File.ReadAllLines(Path.Combine(dir, "b.log")).Length);

            // With 100-byte files and one file kept, twenty lines spread over several files, but
            // only the newest file stays.
            var ring = new FileLoggerRingBuf(Path.Combine(dir, "Old_"), 100, 1);
            for (int i = 0; i < 20; i++)
                ring.logLine("line " + i, false);
            ring.Dispose();
            Assert.Single(Directory.GetFiles(dir, "Old_*"));
            Directory.Delete(Path.GetDirectoryName(dir), true);
        }
    }
}
