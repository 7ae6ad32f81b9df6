using System.IO;
using System.Linq;
using Xunit;

namespace AutoExpense.Tests
{
    public class ImageKeyboardTests
    {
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
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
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
    }
}
