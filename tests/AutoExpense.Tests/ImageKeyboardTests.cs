using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AutoExpense.Tests
{
    public class ImageKeyboardTests
    {
        static Bitmap Paint(Control control)
        {
            Bitmap shot = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
            return shot;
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
            string folder = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Keyboard");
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
    }
}
