/*
 * Drives the drawing page through the player's text commands (open, tap, click, touch, key, wait)
 * and checks the lines that show prints. It covers the task picture and music on opening, where a
 * tap puts a figure, which buttons are lit, how pinch and pan are bounded, and what finishing,
 * discarding and saving do to the capture folder. Each test starts from the fresh scene and empty
 * data folder that PlayerTest sets up.
 */
using System.IO;
using System.Linq;
using Assets.FenvilorLib.Unity3D.Application;
using Assets.Scripts;
using StbImageSharp;
using Xunit;

namespace Tests
{
    public class DrawingPageTests : PlayerTest
    {
        /// <summary>
        /// The start of the show line for a figure placed on the sheet; sprite name, size in pixels
        /// and centre follow.
        /// </summary>
        private const string Figure = "UISprite Drawing/";

        [Fact]
        public void StartWakesTheApplication()
        {
            // Building the scene alone must fill the application's static services before any page
            // opens.
            Assert.IsType<OptionsProvider>(ApplicationBase.Options);
            Assert.NotNull(Application.AppMediaPlayer);
            Assert.NotNull(ApplicationBase.FullVersionHelper);
            Assert.NotNull(ApplicationBase.NavigationController);
        }

        [Fact]
        public void OpeningShowsTheTaskMusicAndLitButtons()
        {
            Run("open drawing 1");
            // Drawing 1 has a task picture; drawing 0, opened at the end, shows none.
            Assert.StartsWith("TaskToDraw texture task_aircraft_1 ", Shown("TaskToDraw"));
            Assert.Contains("music: main_activity_bg_sound", Run("show"));
            // On opening, white and the small square are the chosen colour and figure, so their
            // buttons use the _light sprites and the other figures use the white _shadow ones.
            Assert.Contains("cut_square_white_light", Shown("FigureSmallSquare"));
            Assert.Contains("cut_circle_1_white_shadow", Shown("FigureSmallLeftTopSector"));
            Assert.Contains("color_white_light", Shown("ColorWhite"));
            // The trailing space matches only the plain, unlit color_red sprite name.
            Assert.Contains("/color_red ", Shown("ColorRed"));
            Run("open drawing 0");
            Assert.Null(Shown("TaskToDraw"));
        }

        [Fact]
        public void TapPutsTheFigureAtTheCellCentre()
        {
            // The 994 by 852 sheet is 14 by 12 cells of 71 pixels, centred on the 1280 by 960
            // screen, so the screen centre is a cell corner. The tap lands in the cell from 640 to
            // 711, whose centre is 640 + 35.5 = 675.5 (and 480 + 35.5 = 515.5).
            Run("open drawing 0", "tap 640 480");
            Assert.Equal(Figure + "mask_square_white 71x71 at (675.5, 515.5)", Shown("UISprite"));
        }

        [Fact]
        public void TapTogglesAndReplacesTheFigureOnlyOnTheSheet()
        {
            // A second tap on the same cell removes the figure the first tap put there.
            Run("open drawing 0", "tap 640 480", "tap 640 480");
            Assert.Null(Shown("UISprite"));
            // Tapping a filled cell while another colour or figure is chosen replaces the figure
            // instead of removing it.
            Run("tap 640 480", "click ColorRed", "tap 640 480");
            Assert.StartsWith(Figure + "mask_square_red ", Shown("UISprite"));
            Run("click FigureSmallRightBotTriangle", "tap 640 480");
            Assert.StartsWith(Figure + "mask_triangle_2_red ", Shown("UISprite"));
            // The sheet runs from x 143 to 1137 (640 ± 497), so taps at x 100 and x 1200 are off
            // it and add nothing.
            Run("tap 100 100", "tap 1200 480");
            Assert.Single(Run("show").Split('\n'), line => line.StartsWith("UISprite"));
        }

        [Fact]
        public void ChoosingLightsOneButtonOfItsRow()
        {
            // Each row lights one button: choosing red unlights white, and the figure buttons take
            // the chosen colour.
            Run("open drawing 0", "click ColorRed");
            Assert.Contains("color_red_light", Shown("ColorRed"));
            Assert.Contains("/color_white ", Shown("ColorWhite"));
            Assert.Contains("cut_square_red_light", Shown("FigureSmallSquare"));
            Run("click FigureSmallLeftTopSector");
            Assert.Contains("cut_circle_1_red_light", Shown("FigureSmallLeftTopSector"));
            Assert.Contains("cut_square_red_shadow", Shown("FigureSmallSquare"));
            // The eraser unlights both the colour and the figure buttons.
            Run("click Eraser");
            Assert.Contains("eraser_light", Shown("Eraser"));
            Assert.Contains("cut_circle_1_red_shadow", Shown("FigureSmallLeftTopSector"));
            Assert.DoesNotContain("_light", Shown("ColorRed"));
        }

        [Fact]
        public void EraserTakesTheFigureAway()
        {
            // The tap at x 711 hits the next cell, 711 to 782, centred at 746.5. With the eraser
            // on, the tap at 640 clears only the first figure.
            Run("open drawing 0", "tap 640 480", "tap 711 480", "click Eraser", "tap 640 480");
            Assert.StartsWith(Figure + "mask_square_white 71x71 at (746.5, ", Shown("UISprite"));
        }

        [Fact]
        public void PinchZoomsAndATapStillLandsUnderTheFinger()
        {
            // The fingers start 200 apart and end 600 apart, a factor of 3, but zoom stops at 2.
            // That doubles the sheet to 1988 by 1704, still centred at (640, 480).
            Run("open drawing 0", "touch 0 began 540 480 1 began 740 480", "touch 0 moved 340 480 1 moved 940 480",
                "touch 0 ended 340 480 1 stationary 940 480", "touch 1 ended 940 480");
            Assert.Contains(" 1988x1704 at (640, 480)", Shown("Grid"));
            // At zoom 2 a cell is 142 pixels and a cell corner stays at (640, 480), so (711, 551)
            // is the centre of the cell from 640 to 782.
            Run("tap 711 551");
            Assert.Equal(Figure + "mask_square_white 142x142 at (711, 551)", Shown("UISprite"));
        }

        [Fact]
        public void ZoomStaysBetweenOneAndTwoAndPanStaysInTheFrame()
        {
            // Going from 80 to 880 apart is a factor of 11, again held to 2.
            Run("open drawing 0", "touch 0 began 600 480 1 began 680 480", "touch 0 moved 200 480 1 moved 1080 480",
                "touch 0 ended 200 480 1 stationary 1080 480", "touch 1 ended 1080 480");
            Assert.Contains(" 1988x1704 ", Shown("Grid"));
            // The 900-pixel drag would move the grid centre to 1540, but it stops at 640 + (1988 -
            // 994) / 2 = 1137. There the grid's left edge, 1137 - 994 = 143, meets the left edge
            // of the 994-wide frame.
            Run("touch 0 began 200 480", "touch 0 moved 700 480", "touch 0 moved 1100 480", "touch 0 ended 1100 480");
            Assert.Contains(" at (1137, 480)", Shown("Grid"));
            // Going from 880 to 80 apart would divide the zoom by 11; it stops at 1, giving back
            // the 994 by 852 sheet.
            Run("touch 0 began 200 480 1 began 1080 480", "touch 0 moved 600 480 1 moved 680 480",
                "touch 0 ended 600 480 1 stationary 680 480", "touch 1 ended 680 480");
            Assert.Contains(" 994x852 ", Shown("Grid"));
        }

        [Fact]
        public void FinishingAnEmptySheetGoesBackAndNoDiscards()
        {
            // Done on an empty sheet returns to the gallery without a save popup.
            Run("open gallery", "open drawing 0", "click ButtonDone");
            Assert.NotNull(Shown("TextureBackground"));
            // Escape with a figure on the sheet asks first, through the save popup.
            Run("open drawing 0", "tap 640 480", "key Escape");
            Assert.NotNull(Shown("SavePopup"));
            // Lock() leaves Dragging set: the first tap after the popup only ends that drag.
            Run("click ButtonConfirmClose", "tap 711 480", "tap 711 480");
            Assert.Null(Shown("SavePopup"));
            // The two figures come from the tap at 640 before the popup and the second tap at 711
            // after it.
            Assert.Equal(2, Run("show").Split('\n').Count(line => line.StartsWith("UISprite")));
            // Answering no leaves the page without writing a capture, and the next opening starts
            // with an empty sheet.
            Run("click ButtonDone", "click ButtonConfirmNo");
            Assert.NotNull(Shown("TextureBackground"));
            Assert.False(Directory.Exists(CapturePath));
            Run("open drawing 0");
            Assert.Null(Shown("UISprite"));
        }

        [Fact]
        public void SavingWritesTheSheetShowsTheToastAndGoesBack()
        {
            Run("open drawing 0", "tap 640 480", "click ButtonDone", "click ButtonConfirmYes");
            var capture = Assert.Single(Directory.GetFiles(CapturePath, "screenshot*.png"));
            var image = ImageResult.FromMemory(File.ReadAllBytes(capture));
            // The saved PNG has the sheet's size at zoom 1, 994 by 852.
            Assert.Equal((994, 852), (image.Width, image.Height));
            Assert.NotNull(Shown("SaveToast"));
            // Quit stays false until the two-second wait; after that, the quitting event has been
            // raised.
            Assert.False(Quit);
            Run("wait 2");
            Assert.True(Quit);
        }

        [Fact]
        public void SavingKeepsTheTenNewestCaptures()
        {
            // The seeded files are screenshot1000000000 to screenshot1000000009. After one save
            // there are still ten, the one numbered 1000000000 is gone, and one name lies outside
            // the seeded range.
            AddCaptures(10);
            Run("open drawing 0", "tap 640 480", "click ButtonDone", "click ButtonConfirmYes");
            var names = Directory.GetFiles(CapturePath).Select(Path.GetFileName).ToList();
            Assert.Equal(10, names.Count);
            Assert.DoesNotContain("screenshot1000000000.png", names);
            Assert.Contains(names, name => !name.StartsWith("screenshot10000000"));
        }
    }
}
