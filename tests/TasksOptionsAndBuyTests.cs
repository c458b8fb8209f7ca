/*
 * Checks, through text commands sent with Run and the shown-state strings read with Shown, that
 * task buttons show their pictures and set the drawing's task, that saved options survive a
 * restart with Start, and that the buy page prints a store link and then returns.
 */
using System;
using System.IO;
using Assets.Scripts;
using Assets.Scripts.Pages.Drawing;
using Xunit;

namespace Tests
{
    public class TasksOptionsAndBuyTests : PlayerTest
    {
        [Fact]
        public void TaskButtonsShowTheirPicturesAndChooseTheTask()
        {
            Assert.StartsWith("Task1 Tasks_Aircraft/cut_aircraft_1 ", Shown("Task1"));
            Assert.StartsWith("Task2 Tasks_Aircraft/cut_aircraft_2 ", Shown("Task2"));
            Run("click Task2", "open drawing 1");
            Assert.StartsWith("TaskToDraw texture task_aircraft_2 ", Shown("TaskToDraw"));
        }

        [Fact]
        public void OptionsLastFromOneStartToTheNext()
        {
            Run("click Task2");
            Application.AppOptions.SaveCurrentTheme(GameTheme.Birds);
            Application.AppOptions.SaveScreenFormat(5);
            Application.AppMediaPlayer.SwitchEnableBackgroundMusic();
            // Restarting here lets the assertions below prove the saved theme and format are read
            // back rather than held in memory.
            Start("en-GB");
            Assert.Equal(GameTheme.Birds, Application.AppOptions.CurrentTheme());
            Assert.Equal(5, Application.AppOptions.ScreenFormat());
            Run("open drawing 1");
            // The name joins the restored Birds theme with Task2, chosen before the restart.
            Assert.StartsWith("TaskToDraw texture task_birds_2 ", Shown("TaskToDraw"));
            Assert.Contains("music: none", Run("show"));
        }

        [Fact]
        public void BuyOpensTheStoreAndGoesBackAndCancelGoesBack()
        {
            Run("open gallery", "open buy");
            Assert.StartsWith("BuyText texture get_full_version_bg_txt_en ", Shown("BuyText"));
            var console = Console.Out;
            var printed = new StringWriter();
            // Swapped so the OpenURL line the buy button prints can be captured, then restored
            // before asserting.
            Console.SetOut(printed);
            Run("click BuyFullButton");
            Console.SetOut(console);
            Assert.Contains("OpenURL market://details?id=", printed.ToString());
            Assert.NotNull(Shown("TextureBackground"));
            Run("open buy", "click CancelButton");
            Assert.NotNull(Shown("TextureBackground"));
            Assert.Null(Shown("BuyText"));
        }
    }
}
