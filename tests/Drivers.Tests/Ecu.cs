/*
 * Opens a pty line and runs two background threads on it. A reader appends each incoming byte to a
 * shared request buffer and writes it straight back; a loop checks every 20 ms whether the buffer
 * has stopped growing. A buffer unchanged over one tick becomes a complete request, recorded in
 * Requests and passed to the answer function, whose non-null result is written to the line. Writes
 * from both threads share a lock on the stream, and Dispose clears the running flag and closes the
 * stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Drivers.Tests
{
    /// <summary>the control unit at the other end of a pty line: echoes (single-wire K-Line), takes a request as
    /// the bytes up to a 20 ms pause, answers with what the test's function gives (null: no answer)</summary>
    internal sealed class Ecu : IDisposable
    {
        private readonly FileStream line;
        private readonly Func<byte[], byte[]> answer;
        private volatile bool running = true;
        public readonly List<byte[]> Requests = new List<byte[]>();

        public Ecu(string port, Func<byte[], byte[]> answer)
        {
            this.answer = answer;
            // A buffer size of 1 makes the FileStream practically unbuffered, so echoes and
            // answers reach the line at once.
            line = new FileStream(port, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            new Thread(run) { IsBackground = true }.Start();
        }

        private void run()
        {
            var request = new List<byte>();
            var buf = new byte[256];
            var reader = new Thread(() =>
            {
                while (running)
                {
                    int n;
                    try { n = line.Read(buf, 0, buf.Length); } catch (Exception) { return; }
                    lock (request) { for (int i = 0; i < n; i++) request.Add(buf[i]); }
                    // Every byte read is echoed, as a single-wire line shows the sender its own
                    // bytes.
                    write(buf, n);
                }
            }) { IsBackground = true };
            reader.Start();
            int count = 0;
            while (running)
            {
                Thread.Sleep(20);
                byte[] r;
                lock (request)
                {
                    // A request is taken only when the buffer is non-empty and its count equals
                    // the previous tick's; e.g. 5 bytes at one tick and still 5 at the next form
                    // one request.
                    if (request.Count == 0 || request.Count != count) { count = request.Count; continue; }
                    r = request.ToArray();
                    request.Clear();
                    count = 0;
                }
                // Locked because the test may read Requests from its own thread.
                lock (Requests) Requests.Add(r);
                byte[] a = answer(r);
                if (a != null) write(a, a.Length);
            }
        }

        private void write(byte[] b, int n)
        {
            // The lock keeps echo and answer bytes from interleaving; write errors are swallowed.
            lock (line) { try { line.Write(b, 0, n); line.Flush(); } catch (Exception) { } }
        }

        public void Dispose()
        {
            running = false;
            try { line.Dispose(); } catch (Exception) { }
        }
    }
}
