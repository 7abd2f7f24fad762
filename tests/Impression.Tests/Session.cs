using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Impression.Tests
{
    /// <summary>
    /// The real FrontPage, shown on the one Windows Forms thread of the tests. Handlers run as the
    /// designer wires them; each message box is answered and its text kept; async handlers are
    /// waited for.
    /// </summary>
    internal sealed class Session : IDisposable
    {
        private static BlockingCollection<Action> work;
        /// <summary>What the forms thread is doing, for the message of a test that hangs.</summary>
        private static volatile string doing;

        static Session() => StartThread();

        /// <summary>Starts a forms thread; one that hangs is left behind, so the tests after it still run.</summary>
        private static void StartThread()
        {
            var queue = work = new BlockingCollection<Action>();
            var thread = new Thread(() =>
            {
                foreach (var action in queue.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public FrontPage Form { get; private set; }
        public readonly List<string> Messages = new();
        public readonly string Dir;

        private Session()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Impression", false);
            Dir = Path.Combine(Path.GetTempPath(), "impression-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            // Message boxes are answered from the start, so one from loading or closing the window is too.
            answering.Tick += (s, e) => Answer();
            answering.Start();
            Open();
        }

        private readonly System.Windows.Forms.Timer answering = new() { Interval = 20 };

        private void Open()
        {
            doing = "opening the window";
            Form = new FrontPage();
            Form.Show();
            Application.DoEvents();
        }

        /// <summary>Closes the window, as a user ends the program, and starts it again.</summary>
        public void Reopen()
        {
            Dispose();
            Open();
        }

        /// <summary>Runs a test on the forms thread with a new, shown FrontPage.</summary>
        public static void Run(Action<Session> test)
        {
            ExceptionDispatchInfo failure = null;
            var done = new ManualResetEventSlim();
            work.Add(() =>
            {
                try
                {
                    var session = new Session();
                    doing = "in the test";
                    try
                    {
                        test(session);
                    }
                    finally
                    {
                        // The settings and files the test made go with it.
                        session.Dispose();
                        session.answering.Dispose();
                        Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Impression", false);
                        Directory.Delete(session.Dir, true);
                    }
                }
                catch (Exception ex)
                {
                    failure = ExceptionDispatchInfo.Capture(ex);
                }
                finally
                {
                    done.Set();
                }
            });
            if (!done.Wait(TimeSpan.FromMinutes(1)))
            {
                var what = doing;
                StartThread();
                Assert.Fail("the test did not finish: the window hangs " + what);
            }
            failure?.Throw();
        }

        /// <summary>Clicks the button; clicked more than once, each click comes before the runs end.</summary>
        public void Click(string handler, int times = 1) => Raise(handler, EventArgs.Empty, times);

        /// <summary>On a new window, the handler answers with the message.</summary>
        public static void Says(string handler, string message) => Run(s =>
        {
            s.Click(handler);
            Assert.Equal(message, s.LastMessage);
        });

        /// <summary>Runs the named handler of the form, answering every message box it opens.</summary>
        public void Raise(string handler, EventArgs args, int times = 1)
        {
            var method = typeof(FrontPage).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            doing = "in " + handler;
            // A modal loop can put back a context of its own, so each handler gets a fresh one.
            var inner = SynchronizationContext.Current;
            var context = new Counting();
            SynchronizationContext.SetSynchronizationContext(context);
            for (var i = 0; i < times; i++)
                method!.Invoke(Form, new object[] { Form, args });
            var deadline = DateTime.Now.AddSeconds(30);
            while (context.Pending > 0)
            {
                Assert.True(DateTime.Now < deadline, handler + " did not finish");
                // Only what the handler posts runs here, so the picture is not painted while a worker still draws on it.
                context.RunPosted();
                Thread.Sleep(5);
            }
            Application.DoEvents();
            SynchronizationContext.SetSynchronizationContext(inner);
        }

        /// <summary>Raises a mouse handler of the picture box with the left button at (x, y).</summary>
        public void Mouse(string handler, int x, int y, int clicks = 1) =>
            Raise(handler, new MouseEventArgs(MouseButtons.Left, clicks, x, y, 0));

        private void Answer()
        {
            // The windows of a thread left hanging stay open; only this thread's boxes are answered.
            foreach (var open in Application.OpenForms.Cast<Form>().Where(f => !(f is FrontPage) && !f.InvokeRequired).ToList())
            {
                var text = open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(open);
                Messages.Add(text as string ?? open.Text);
                open.Close();
            }
        }

        public string LastMessage => Messages.LastOrDefault();

        public Bitmap Picture => (Bitmap)Field<PictureBox>("pictureBoxPallet").Image;

        /// <summary>A member of the form that the designer or the code keeps private.</summary>
        public T Field<T>(string name) =>
            (T)typeof(FrontPage).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(Form);

        /// <summary>Types the text into the named box of the form.</summary>
        public void Type(string box, string text) => Field<Control>(box).Text = text;

        /// <summary>Ticks (column 4) the rows of the grid that hold these colours in columns 1 to 3.</summary>
        public void Tick(string grid, params Color[] colours)
        {
            foreach (DataGridViewRow row in Field<DataGridView>(grid).Rows)
                if (!row.IsNewRow && colours.Any(c => RowColour(row) == Color.FromArgb(c.R, c.G, c.B)))
                    row.Cells[4].Value = true;
        }

        public static Color RowColour(DataGridViewRow row) => Color.FromArgb(
            Convert.ToInt32(row.Cells[1].Value), Convert.ToInt32(row.Cells[2].Value), Convert.ToInt32(row.Cells[3].Value));

        /// <summary>Saves the image as a PNG in the archive directory and runs Load and Setup on it.</summary>
        public void Load(Bitmap image)
        {
            var file = Path.Combine(Dir, "in" + Guid.NewGuid().ToString("N") + ".png");
            image.Save(file, ImageFormat.Png);
            Form.textBoxArchiveDirectory.Text = Dir;
            Form.textBoxInputFile.Text = file;
            Form.textBoxFilenameToSave.Text = "out";
            Click("buttonLoadAndSetup_Click");
            Assert.Equal("Input file loaded.", LastMessage);
        }

        /// <summary>A width x height image of the background colour.</summary>
        public static Bitmap Image(int width, int height, Color background)
        {
            var image = new Bitmap(width, height);
            using (var g = Graphics.FromImage(image))
                g.Clear(background);
            return image;
        }

        public static void Fill(Bitmap image, Color colour, int x, int y, int width, int height)
        {
            for (var i = x; i < x + width; i++)
                for (var j = y; j < y + height; j++)
                    image.SetPixel(i, j, colour);
        }

        public void AssertPixel(int x, int y, Color colour) => Assert.Equal(colour.ToArgb(), Picture.GetPixel(x, y).ToArgb());

        /// <summary>How many pixels of the rectangle have the colour.</summary>
        public static int Count(Bitmap image, Color colour, int x, int y, int width, int height)
        {
            var count = 0;
            for (var i = x; i < x + width; i++)
                for (var j = y; j < y + height; j++)
                    if (image.GetPixel(i, j).ToArgb() == colour.ToArgb())
                        count++;
            return count;
        }

        /// <summary>The picture is the background colour but for these pixels, which are black.</summary>
        public void AssertBlackOnly(Color background, params Point[] black)
        {
            for (var x = 0; x < Picture.Width; x++)
                for (var y = 0; y < Picture.Height; y++)
                    Assert.True(Picture.GetPixel(x, y).ToArgb() == (black.Contains(new Point(x, y)) ? Color.Black : background).ToArgb(),
                        "pixel " + x + "," + y);
        }

        public void Dispose()
        {
            doing = "closing the window";
            Form.Close();
            Form.Dispose();
            Application.DoEvents();
        }

        /// <summary>
        /// Counts the async void handlers still running and runs what they post on this thread
        /// (Mono's own context posts to the first forms thread, which may be one left hanging).
        /// </summary>
        private sealed class Counting : SynchronizationContext
        {
            private readonly ConcurrentQueue<Action> posted = new();
            public int Pending;

            public override void OperationStarted() => Interlocked.Increment(ref Pending);
            public override void OperationCompleted() => Interlocked.Decrement(ref Pending);
            public override void Post(SendOrPostCallback d, object state) => posted.Enqueue(() => d(state));

            public void RunPosted()
            {
                while (posted.TryDequeue(out var action))
                {
                    SetSynchronizationContext(this);
                    action();
                }
            }
        }
    }
}
