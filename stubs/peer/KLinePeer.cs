/*
 * Stand-in for the device on the K-Line (the control unit at the other end of the diagnosis cable).
 * PtyPair makes a connected pair of pseudo-terminals with socat: the program's serial driver opens
 * one end as its COM port, KLinePeer sits on the other end. Every byte it receives is echoed, as the
 * single-wire K-Line does, by its pseudo-terminal itself (stty echo), so that the echo is in time when
 * this process is slow or stopped for a moment. The peer collects telegrams (header byte source<<4|target, length byte =
 * number of following bytes, data, XOR checksum) and answers each telegram addressed to it from its
 * own state, a table of values by id:
 *   [cmd, id]            read:  answers [cmd|0x80, id, value...], or [0x7F, cmd, id] when id is unknown
 *   [cmd, id, value...]  write: stores the value under id, answers [cmd|0x80, id]
 * KWP2000 telegrams (format byte 0x80|length, target, source, data, additive checksum) are answered
 * in that form, positive answers with SID+0x40 (ISO 14230). A pause of more than 25 ms between two
 * bytes ends an incomplete telegram, as on the K-Line.
 * LIN frames (break byte 0x00, sync 0x55, PID) are understood too: a diagnostic request frame (PID 0x3C:
 * NAD, single-frame length, data, classic checksum) is answered in the next slave response frame
 * (PID 0x7D), positive answers there with SID+0x40 as LIN diagnostics has it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Stubs.Peer
{
    /// <summary>a connected pair of pseudo-terminals (socat)</summary>
    public sealed class PtyPair : IDisposable
    {
        private readonly Process socat;
        private readonly string dir;

        public string PortA { get; private set; }
        public string PortB { get; private set; }

        public PtyPair()
        {
            dir = Path.Combine(Path.GetTempPath(), "ptypair" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string a = Path.Combine(dir, "A"), b = Path.Combine(dir, "B");
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + a + " pty,raw,echo=0,link=" + b)
            { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true });
            for (int i = 0; i < 100 && !(File.Exists(a) && File.Exists(b)); i++)
                Thread.Sleep(50);
            PortA = ResolveLink(a);
            PortB = ResolveLink(b);
        }

        private static string ResolveLink(string link)
        {
            Process p = Process.Start(new ProcessStartInfo("readlink", "-f " + link) { UseShellExecute = false, RedirectStandardOutput = true });
            string path = p.StandardOutput.ReadToEnd().Trim();
            p.WaitForExit();
            return path;
        }

        public void Dispose()
        {
            try { socat.Kill(); socat.WaitForExit(); } catch (Exception) { }
            try { Directory.Delete(dir, true); } catch (Exception) { }
        }
    }

    /// <summary>the device: echo and answers from its own state</summary>
    public sealed class KLinePeer : IDisposable
    {
        private readonly FileStream line;
        private readonly Thread thread;
        private readonly byte address;
        private volatile bool running = true;

        /// <summary>values by id</summary>
        public Dictionary<byte, byte[]> State { get; private set; }

        /// <summary>telegrams received (data bytes), in order</summary>
        public List<byte[]> Received { get; private set; }

        /// <summary>makes the answer to a telegram's data in place of the table (a device of its own); null: no answer</summary>
        public Func<byte[], byte[]> Answerer { get; set; }

        /// <summary>delay before an answer (ms)</summary>
        public int AnswerDelay { get; set; }

        /// <summary>false: the line is broken, nothing reaches the device and there is no echo</summary>
        public bool Connected
        {
            get { return connected; }
            set
            {
                connected = value;
                Process.Start(new ProcessStartInfo("stty", "-F " + port + (value ? " echo -echoctl" : " -echo")) { UseShellExecute = false }).WaitForExit();
            }
        }

        private readonly string port;
        private volatile bool connected;

        public KLinePeer(string port, byte address)
        {
            this.address = address;
            this.port = port;
            State = new Dictionary<byte, byte[]>();
            Received = new List<byte[]>();
            AnswerDelay = 10;
            Connected = true;
            line = new FileStream(port, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            thread = new Thread(run) { IsBackground = true, Name = "KLinePeer" };
            thread.Start();
        }

        private void run()
        {
            List<byte> telegram = new List<byte>();
            byte[] buf = new byte[256];
            DateTime lastByte = DateTime.MinValue;
            while (running)
            {
                int n;
                try { n = line.Read(buf, 0, buf.Length); }
                catch (Exception) { return; }
                if (n <= 0 || !Connected) { Thread.Sleep(5); continue; }
                if (DateTime.Now.Subtract(lastByte).TotalMilliseconds > 25)
                    telegram.Clear();
                lastByte = DateTime.Now;
                for (int i = 0; i < n; i++)
                {
                    telegram.Add(buf[i]);
                    if (telegram.Count >= 3 && telegram[0] == 0x00 && telegram[1] == 0x55)
                    {
                        if (handleLin(telegram))
                            telegram.Clear();
                    }
                    else if ((telegram[0] & 0xC0) == 0x80)
                    {
                        if (telegram.Count == (telegram[0] & 0x3F) + 4)
                        {
                            handleKwp(telegram.ToArray());
                            telegram.Clear();
                        }
                    }
                    else if (telegram.Count >= 2 && telegram[0] != 0x00 && telegram.Count == telegram[1] + 2)
                    {
                        handle(telegram.ToArray());
                        telegram.Clear();
                    }
                }
            }
        }

        private void handle(byte[] t)
        {
            byte xor = 0;
            foreach (byte b in t) xor ^= b;
            if (xor != 0 || (t[0] & 0x0F) != address || t.Length < 4)
                return; // wrong checksum or not addressed to this peer
            byte[] data = new byte[t.Length - 3];
            Array.Copy(t, 2, data, 0, data.Length);
            lock (Received) Received.Add(data);
            byte[] answer = Answerer != null ? Answerer(data) : this.answer(data);
            Thread.Sleep(AnswerDelay);
            if (answer != null)
                Send((byte)(t[0] >> 4), answer);
        }

        private void handleKwp(byte[] t)
        {
            byte sum = 0;
            for (int i = 0; i < t.Length - 1; i++) sum += t[i];
            if (sum != t[t.Length - 1] || t[1] != address)
                return;
            byte[] data = new byte[t.Length - 4];
            Array.Copy(t, 3, data, 0, data.Length);
            lock (Received) Received.Add(data);
            byte[] a = answer(data, 0x40);
            byte[] r = new byte[a.Length + 4];
            r[0] = (byte)(0x80 | a.Length);
            r[1] = t[2];
            r[2] = address;
            Array.Copy(a, 0, r, 3, a.Length);
            for (int i = 0; i < r.Length - 1; i++) r[r.Length - 1] += r[i];
            Thread.Sleep(AnswerDelay);
            lock (line)
            {
                line.Write(r, 0, r.Length);
                line.Flush();
            }
        }

        private byte[] linAnswer;

        /// <returns>true when the LIN frame is complete</returns>
        private bool handleLin(List<byte> frame)
        {
            byte pid = frame[2];
            if (pid == 0x3C)
            {
                if (frame.Count < 12)
                    return false;
                byte[] t = frame.ToArray();
                if (linChecksum(t, 3, 8) != t[11] || t[4] < 1 || t[4] > 6)
                    return true;
                byte[] data = new byte[t[4]];
                Array.Copy(t, 5, data, 0, data.Length);
                lock (Received) Received.Add(data);
                byte[] a = answer(data, 0x40);
                linAnswer = new byte[9];
                linAnswer[0] = t[3]; // NAD
                linAnswer[1] = (byte)a.Length;
                for (int i = 2; i < 8; i++) linAnswer[i] = i - 2 < a.Length ? a[i - 2] : (byte)0xFF;
                linAnswer[8] = linChecksum(linAnswer, 0, 8);
            }
            else if (pid == 0x7D && linAnswer != null)
            {
                // a LIN slave answers right within the header's frame
                lock (line)
                {
                    line.Write(linAnswer, 0, linAnswer.Length);
                    line.Flush();
                }
                linAnswer = null;
            }
            return true;
        }

        /// <summary>LIN classic checksum: inverted sum with carry</summary>
        private static byte linChecksum(byte[] b, int index, int count)
        {
            int sum = 0;
            for (int i = index; i < index + count; i++)
            {
                sum += b[i];
                if (sum > 0xFF) sum = (sum & 0xFF) + 1;
            }
            return (byte)~sum;
        }

        private byte[] answer(byte[] data, byte positive = 0x80)
        {
            byte cmd = data[0];
            byte posCmd = positive == 0x80 ? (byte)(cmd | 0x80) : (byte)(cmd + positive);
            if (data.Length < 2)
                return new byte[] { posCmd };
            byte id = data[1];
            byte[] value;
            lock (State)
            {
                if (data.Length > 2)
                {
                    value = new byte[data.Length - 2];
                    Array.Copy(data, 2, value, 0, value.Length);
                    State[id] = value;
                    return new byte[] { posCmd, id };
                }
                if (!State.TryGetValue(id, out value))
                    return new byte[] { 0x7F, cmd, id };
            }
            byte[] result = new byte[value.Length + 2];
            result[0] = posCmd;
            result[1] = id;
            Array.Copy(value, 0, result, 2, value.Length);
            return result;
        }

        /// <summary>sends a telegram of its own to the given address</summary>
        public void Send(byte target, byte[] data)
        {
            byte[] t = new byte[data.Length + 3];
            t[0] = (byte)((address << 4) | (target & 0x0F));
            t[1] = (byte)(data.Length + 1);
            Array.Copy(data, 0, t, 2, data.Length);
            byte xor = 0;
            for (int i = 0; i < t.Length - 1; i++) xor ^= t[i];
            t[t.Length - 1] = xor;
            lock (line)
            {
                line.Write(t, 0, t.Length);
                line.Flush();
            }
        }

        public void Dispose()
        {
            running = false;
            try { line.Dispose(); } catch (Exception) { }
        }
    }
}
