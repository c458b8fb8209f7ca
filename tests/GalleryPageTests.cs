/*
 * Checks the gallery page through the player's commands. It covers thumbnails for the files in the
 * capture folder, selection, deletion with its confirmation popup, and a folder reread each time
 * the gallery opens.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    public class GalleryPageTests : PlayerTest
    {
        [Fact]
        public void GalleryShowsSelectsAndDeletesCaptures()
        {
            AddCaptures(3);
            Run("open gallery");
            // The first thumbnail starts selected. Thumbnails sit 200 pixels apart, so three of
            // them stand at x 240, 440 and 640.
            Assert.Contains("thumb_bg_light 170x130 at (240, 120)", Shown("Thumb_0"));
            Assert.Contains("thumb_bg 170x130 at (640, 120)", Shown("Thumb_2"));
            Run("click Thumb_1");
            Assert.Contains("thumb_bg_light", Shown("Thumb_1"));
            Assert.DoesNotContain("thumb_bg_light", Shown("Thumb_0"));
            // No closes the popup and keeps all three files. Yes deletes one, and the thumbnails
            // renumber, so Thumb_2 is gone.
            Run("click ButtonDelete", "click ButtonNo");
            Assert.Null(Shown("ConfirmationPopup"));
            Assert.Equal(3, Directory.GetFiles(CapturePath).Length);
            Run("click ButtonDelete", "click ButtonYes");
            Assert.Equal(2, Directory.GetFiles(CapturePath).Length);
            Assert.Null(Shown("Thumb_2"));
            // With every capture deleted, the delete button leaves the screen, and Escape then
            // leaves the gallery.
            Run("click ButtonDelete", "click ButtonYes", "click ButtonDelete", "click ButtonYes");
            Assert.Null(Shown("ButtonDelete"));
            Run("key Escape");
            Assert.Null(Shown("TextureBackground"));
        }

        [Fact]
        public void ASavedDrawingShowsUpWhenTheGalleryOpensAgain()
        {
            Run("open gallery");
            Assert.Null(Shown("Thumb_0"));
            Run("open drawing 0", "tap 640 480", "click ButtonDone", "click ButtonConfirmYes", "wait 2");
            Assert.Contains("thumb_bg_light", Shown("Thumb_0"));
            Assert.NotNull(Shown("ButtonDelete"));
            // The folder is removed by hand and the gallery is reached again through another page;
            // no thumbnails show, so the list is rebuilt on each opening.
            Directory.Delete(CapturePath, true);
            Run("open buy", "open gallery");
            Assert.Null(Shown("Thumb_0"));
        }

        [Theory]
        [InlineData("Thumb_1")]
        [InlineData("Thumb_2")]
        public void DeletingSelectsTheNeighbour(string thumb)
        {
            AddCaptures(3);
            Run("open gallery", "click " + thumb);
            // The big image is kept before the delete so the test can check afterwards that it
            // still holds a texture.
            var image = Player.Scene.GalleryPage.ScreenshotImage;
            Run("click ButtonDelete", "click ButtonYes");
            var lines = Run("show").Split('\n').Where(line => line.StartsWith("Thumb_")).ToList();
            Assert.Equal(2, lines.Count);
            // After deleting the middle or the last of three, the second of the two remaining
            // thumbnails is the lit one.
            Assert.Contains("thumb_bg_light", lines[1]);
            Assert.DoesNotContain("thumb_bg_light", lines[0]);
            Assert.NotNull(image.mainTexture);
        }
    }
}
