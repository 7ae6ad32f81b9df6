using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrameNex.Keyboard;
using Xunit;

namespace AutoExpense.Tests
{
    public class ImageKeyboardTests
    {
        // Calls the control's own handler, as Windows Forms does for a press, move or release on it.
        static void Mouse(Control control, string handler, int x, int y)
        {
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        static void Press(Control control, int x, int y)
        {
            Mouse(control, "OnMouseDown", x, y);
            Mouse(control, "OnMouseUp", x, y);
        }

        static Bitmap Paint(Control control)
        {
            Bitmap shot = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
            return shot;
        }

        static int[] Pixels(Bitmap bitmap)
        {
            return Enumerable.Range(0, bitmap.Width * bitmap.Height).Select(i => bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width).ToArgb()).ToArray();
        }

        // The keyboard form the detail screens show, at a size, on a page, painted once.
        static Key Keyboard(Size size, string page)
        {
            DrameNex.Helper.Session.LoadKeyboardProfiles();
            TControl.Keyboard keyboard = new TControl.Keyboard();
            keyboard.ClientSize = size;
            keyboard.myKeyboard.SetSubProfile(page);
            Paint(keyboard.myKeyboard);
            return keyboard.myKeyboard;
        }

        [Fact]
        public void ImageSetsAnswerForTheKeysTheScreensAsk()
        {
            foreach (string key in new[] { "Auto", "Fuel", "Information", "Torralix", "Warning" })
                Assert.NotNull(EvriLix.Helper.Session.Image(key));
            Assert.NotNull(EvriLix.Helper.Session.ImageLarge("ErrorL"));
        }

        [Fact]
        public void KeyboardProfileIsCreatedOnFirstStartAndReadBackOnTheNext()
        {
            string folder = Path.Combine(DrameNex.Helper.Session.AppExePath, "Keyboard");
            // The folder path is kept once read (a test that started the program may have read it): empty it, keep it.
            if (Directory.Exists(folder)) foreach (string file in Directory.GetFiles(folder)) File.Delete(file);
            DrameNex.Helper.Session.KeyboardProfiles = null;

            DrameNex.Helper.Session.LoadKeyboardProfiles();
            Assert.True(File.Exists(Path.Combine(folder, "Standard.dat")));

            DrameNex.Helper.Session.KeyboardProfiles = null;
            DrameNex.Helper.Session.LoadKeyboardProfiles();
            DrameNex.Keyboard.Profile profile = DrameNex.Helper.Session.CurrentKeyboardProfile;
            Assert.Equal("Standard", profile.Name);
            Assert.Equal(new[] { "Upper", "Lower", "Special", "Numpad" }, profile.SubProfiles.Select(sp => sp.Name));
            Assert.True(profile.SubProfiles.All(sp => sp.Buttons.Count > 0));
        }

        [Fact]
        public void ButtonPaintsItsWholeAreaAfterAResize()
        {
            DrameNex.Button button = new DrameNex.Button(new Size(40, 20));
            button.StandardText = "Key";
            Paint(button);
            button.Size = new Size(60, 30);
            // The border's right edge at the new size.
            Assert.Equal(Color.Black.ToArgb(), Paint(button).GetPixel(59, 15).ToArgb());
        }

        [Fact]
        public void ScrollImagePaintsWithoutAnImageTakesAZeroSizeAndScrollsOnlyWhenDragged()
        {
            // Painted before it has an image, then collapsed to no width.
            DrameNex.ScrollImage view = new DrameNex.ScrollImage();
            Paint(view);
            view.Size = new Size(0, 150);
            view.Size = new Size(240, 150);
            Bitmap image = new Bitmap(480, 150);
            using (Graphics graphics = Graphics.FromImage(image))
            {
                graphics.Clear(Color.Red);
                graphics.FillRectangle(Brushes.Navy, 240, 0, 240, 150);
            }
            view.Image = image;

            // A move without a press leaves the view at the image's start; a drag of 100 pixels moves it.
            Mouse(view, "OnMouseMove", 200, 50);
            Mouse(view, "OnMouseMove", 100, 50);
            Assert.Equal(Color.Red.ToArgb(), Paint(view).GetPixel(150, 0).ToArgb());
            Mouse(view, "OnMouseDown", 200, 50);
            Mouse(view, "OnMouseMove", 100, 50);
            Assert.Equal(Color.Navy.ToArgb(), Paint(view).GetPixel(150, 0).ToArgb());
        }

        [Fact]
        public void KeyboardTypesThePressedKeyAloneAndPagesUpThenDownBeforeARepaint()
        {
            Key key = Keyboard(new Size(240, 320), "Upper");
            DrameNex.Keyboard.Button q = key.SubProfile.Buttons.First(button => button.Key == "Q");
            Press(key, q.Rectangle.X + 2, q.Rectangle.Y + 2);
            // Right of the last key of the shortest row (7 keys of 34 pixels in 240).
            DrameNex.Keyboard.Button m = key.SubProfile.Buttons.First(button => button.Key == "M");
            Press(key, key.Width - 1, m.Rectangle.Y + 2);
            Assert.Equal("Q", key.Value);

            // Page up (the function area's top left key), then page down (below it) before the keyboard repaints.
            Press(key, 2, key.FunctionRectangle.Top + 2);
            Assert.Equal("Lower", key.SubProfile.Name);
            Press(key, 2, key.FunctionRectangle.Bottom - 2);
            Assert.Equal("Upper", key.SubProfile.Name);
        }

        [Fact]
        public void AResizedKeyboardPaintsAsOneMadeAtThatSize()
        {
            Key resized = Keyboard(new Size(240, 320), "Numpad");
            ((Form)resized.Parent).ClientSize = new Size(240, 400);
            int[] painted = Pixels(Paint(resized));
            Assert.Equal(Pixels(Paint(Keyboard(new Size(240, 400), "Numpad"))), painted);
        }
    }
}
