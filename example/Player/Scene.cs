// The host's part of Unity's player: builds in code the scene that Unity would load, its objects wired to each other
// as the scene file would have them, then activates it so that Application wakes.
using System.Collections.Generic;
using Assets.FenvilorLib.Unity3D.Input;
using Assets.FenvilorLib.Unity3D.Layout;
using Assets.FenvilorLib.Unity3D.Pages;
using Assets.FenvilorLib.Unity3D.Strip;
using Assets.Scripts.Localization;
using Assets.Scripts.Localizer;
using Assets.Scripts.Pages;
using Assets.Scripts.Pages.Drawing;
using Assets.Scripts.Pages.Drawing.ControllButtons;
using Assets.Scripts.Pages.Gallery;
using UnityEngine;

namespace Player
{
    /// <summary>
    /// Keeps the three pages in static fields so Execute can navigate to them. Only Build sets
    /// those fields.
    /// </summary>
    public static class Scene
    {
        /// <summary>
        /// One atlas is shared by every drawing-page sprite and the drawing sheet; the gallery uses
        /// its own.
        /// </summary>
        private static readonly UIAtlas DrawingAtlas = new UIAtlas { name = "Drawing" };
        private static readonly UIAtlas GalleryAtlas = new UIAtlas { name = "Gallery" };

        public static DrawingPage DrawingPage;
        public static GalleryPage GalleryPage;
        public static BuyFullPage BuyFullPage;

        /// <summary>
        /// The root stays inactive until the last line, so every reference below is set before
        /// SetActive(true) turns the whole tree on at once.
        /// </summary>
        public static void Build()
        {
            var root = new GameObject("UI Root");
            root.SetActive(false);
            // The camera sits at the centre of a 1280 by 960 layout. On a 1280 by 960 screen, a
            // world point maps to the same screen point, e.g. Task1 at (240, 880).
            Node("Camera", root, 640, 480).AddComponent<Camera>();
            var application = Node("Application", root, 0, 0);
            application.AddComponent<Assets.Scripts.Application>();
            application.AddComponent<AppLocalizer>();
            // The buttons go at x = 60 + number * 180 (240 and 420) on the row y = 880. Background
            // is assigned and sized before UpdateSprite is called.
            for (int number = 1; number <= 2; number++)
            {
                var task = Node("Task" + number, root, 60 + number * 180, 880).AddComponent<TaskButton>();
                task.TaskNumber = number;
                task.Theme = GameTheme.Aircraft;
                task.Background = task.gameObject.AddComponent<UISprite>();
                task.Background.width = 160;
                task.Background.height = 120;
                task.UpdateSprite();
            }
            BuildDrawingPage(root);
            BuildGalleryPage(root);
            BuildBuyFullPage(root);
            root.SetActive(true);
        }

        /// <summary>
        /// The page object starts inactive, so it appears only when NavigationController.Show
        /// activates it. Until then no child of it can be found by name.
        /// </summary>
        private static void BuildDrawingPage(GameObject root)
        {
            var pageObject = Node("DrawingPage", root, 640, 480);
            pageObject.SetActive(false);
            DrawingPage = pageObject.AddComponent<DrawingPage>();
            var controller = DrawingPage.DrawingPageController = pageObject.AddComponent<DrawingPageController>();
            DrawingPage.TaskToDraw = Texture("TaskToDraw", pageObject, 1180, 860, 150, 150).gameObject;
            var mainBackground = Texture("MainBackground", pageObject, 640, 480, 1280, 960);
            var background = Texture("Background", pageObject, 640, 480, 1094, 952);

            var board = Node("DrawingSheet", pageObject, 640, 480);
            board.AddComponent<UIPanel>();
            // The collider is 994 by 852, the same size as the grid sprite. The mouse controller
            // also receives it as the screenshot area.
            var area = board.AddComponent<BoxCollider>();
            area.size = new Vector3(994, 852);
            // One DrawingSheet is given to both the page and its controller, so they share one
            // sheet.
            var sheet = DrawingPage.DrawingSheet = controller.DrawingSheet = board.AddComponent<DrawingSheet>();
            sheet.Atlas = DrawingAtlas;
            sheet.TouchReporter = board.AddComponent<PointerManipulationReporter>();
            var mouse = sheet.MouseController = board.AddComponent<MouseController>();
            var saver = sheet.ScreenshotSaver = board.AddComponent<SaveScreenshot>();
            Sprite("Grid", board, 640, 480, "grid", DrawingAtlas, 994, 852);
            // The corners bound the 994 by 852 area around (640, 480): 640 - 497 = 143, 640 + 497
            // = 1137, 480 + 426 = 906 and 480 - 426 = 54.
            saver.ScreenshotPointTopLeft = Node("ScreenshotPointTopLeft", board, 143, 906);
            saver.ScreenshotPointBottomRight = Node("ScreenshotPointBottomRight", board, 1137, 54);

            var boardCenter = Node("BoardCenter", pageObject, 640, 480);
            mouse.Background = background;
            mouse.MainBackground = mainBackground.transform;
            mouse.ScreenShotArea = area;
            mouse.DrawingSheet = sheet;
            mouse.BoardCenter = boardCenter.transform;
            // Both anchors start at the board centre, as children of BoardCenter.
            mouse.BoardAnchorTop = Node("BoardAnchorTop", boardCenter, 640, 480).transform;
            mouse.BoardAnchorBottom = Node("BoardAnchorBottom", boardCenter, 640, 480).transform;

            var colorButtons = new List<ColorButton>();
            // There is one button for each GameColor from White up to, not including, None, at y =
            // 880 - value * 90; value 2 gives 700. Sprite names are the lowercase name, e.g. Red
            // gives color_red, with color_red_light for hover and press.
            for (var color = GameColor.White; color < GameColor.None; color++)
            {
                var name = color.ToString().ToLower();
                var button = ImageButton("Color" + color, pageObject, 40, 880 - (int)color * 90, "color_" + name, "color_" + name + "_light", DrawingAtlas).AddComponent<ColorButton>();
                button.Color = color;
                button.DrawingPageController = controller;
                colorButtons.Add(button);
            }
            controller.ColorButtonSet = pageObject.AddComponent<ColorButtonSet>();
            controller.ColorButtonSet.ColorButtons = colorButtons.ToArray();

            var figureButtons = new List<FigureButton>();
            // FigureImagesMap needs an entry for every figure below None. Buttons go down the
            // right column at y = 880 - value * 80.
            for (var figure = GameFigure.SmallLeftTopSector; figure < GameFigure.None; figure++)
            {
                var name = "cut_" + DataManager.FigureImagesMap[figure] + "_white_";
                var button = ImageButton("Figure" + figure, pageObject, 1240, 880 - (int)figure * 80, name + "shadow", name + "light", DrawingAtlas).AddComponent<FigureButton>();
                button.Figure = figure;
                button.DrawingPageController = controller;
                figureButtons.Add(button);
            }
            controller.FigureButtonSet = pageObject.AddComponent<FigureButtonSet>();
            controller.FigureButtonSet.FigureButtons = figureButtons.ToArray();
            // The eraser belongs to the figure button set, at the bottom of the right column, and
            // reports to the same controller.
            var eraser = controller.FigureButtonSet.EraserButton = ImageButton("Eraser", pageObject, 1240, 100, "eraser", "eraser_light", DrawingAtlas).AddComponent<EraserButton>();
            eraser.DrawingPageController = controller;

            controller.ButtonDone = Button<UIButtonSimple>("ButtonDone", pageObject, 1180, 40, "button_done", DrawingAtlas);
            // The popup starts hidden and its three buttons are its children, so they are inactive
            // in hierarchy until it shows. Before then, "click ButtonConfirmYes" reports no active
            // object.
            var popup = controller.SavePopup = Sprite("SavePopup", pageObject, 640, 480, "save_popup", DrawingAtlas, 600, 400).gameObject;
            popup.SetActive(false);
            controller.ButtonConfirmYes = Button<UIButtonSimple>("ButtonConfirmYes", popup, 500, 360, "button_yes", DrawingAtlas);
            controller.ButtonConfirmNo = Button<UIButtonSimple>("ButtonConfirmNo", popup, 780, 360, "button_no", DrawingAtlas);
            controller.ButtonConfirmClose = Button<UIButtonSimple>("ButtonConfirmClose", popup, 900, 640, "button_close", DrawingAtlas);
            controller.SaveToast = Sprite("SaveToast", pageObject, 640, 100, "save_toast", DrawingAtlas, 400, 80).gameObject;
        }

        /// <summary>
        /// Builds the gallery, inactive until navigated to: a scalable background, a localized
        /// title, the large screenshot, the thumbnail strip and a delete button with its
        /// confirmation popup.
        /// </summary>
        private static void BuildGalleryPage(GameObject root)
        {
            var pageObject = Node("GalleryPage", root, 640, 480);
            pageObject.SetActive(false);
            GalleryPage = pageObject.AddComponent<GalleryPage>();
            var textureBackground = Texture("TextureBackground", pageObject, 640, 480, 1280, 960);
            // The Scaler does nothing until its Scale method is called; then it shrinks this
            // background by 1 / GraphicCoefficient.
            textureBackground.gameObject.AddComponent<Scaler>();
            GalleryPage.TextureBackground = textureBackground.transform;
            var title = Sprite("Title", pageObject, 640, 900, "gallery_title", null, 0, 0);
            title.gameObject.AddComponent<LocalizedImage>().Scale = true;
            GalleryPage.ScreenshotImage = Texture("ScreenshotImage", pageObject, 640, 520, 640, 480);
            GalleryPage.StripManager = Node("Strip", pageObject, 240, 120).AddComponent<StripManager>();

            // The thumbnail template is inactive, so it neither shows nor can be found by name. It
            // carries GalleryThumbs, StripItem and a 170 by 130 background in the gallery atlas,
            // with its thumbnail texture as a child.
            var thumb = Node("ThumbPrefab", pageObject, 240, 120);
            thumb.SetActive(false);
            GalleryPage.ThumbPrefab = thumb.AddComponent<GalleryThumbs>();
            thumb.AddComponent<StripItem>();
            // The template's ScreenshotImage is the page's one large image.
            GalleryPage.ThumbPrefab.ScreenshotImage = GalleryPage.ScreenshotImage;
            GalleryPage.ThumbPrefab.OwnBackground = thumb.AddComponent<UISprite>();
            GalleryPage.ThumbPrefab.OwnBackground.atlas = GalleryAtlas;
            GalleryPage.ThumbPrefab.OwnBackground.width = 170;
            GalleryPage.ThumbPrefab.OwnBackground.height = 130;
            GalleryPage.ThumbPrefab.ThumbImage = Texture("ThumbImage", thumb, 240, 120, 160, 120);

            GalleryPage.ButtonDelete = Button<UIButtonSimple>("ButtonDelete", pageObject, 1180, 40, "button_delete", GalleryAtlas);
            // Unlike the drawing page's popup, this popup is not hidden here. It and its buttons
            // are active whenever the gallery page is.
            var popup = GalleryPage.ConfirmationPopup = Sprite("ConfirmationPopup", pageObject, 640, 480, "confirm_popup", GalleryAtlas, 600, 400).gameObject;
            GalleryPage.ButtonYes = Button<UIButtonSimple>("ButtonYes", popup, 500, 360, "button_yes", GalleryAtlas);
            GalleryPage.ButtonNo = Button<UIButtonSimple>("ButtonNo", popup, 780, 360, "button_no", GalleryAtlas);
        }

        private static void BuildBuyFullPage(GameObject root)
        {
            var pageObject = Node("BuyFullPage", root, 640, 480);
            pageObject.SetActive(false);
            BuyFullPage = pageObject.AddComponent<BuyFullPage>();
            // LocalizedTexture sits on the page object, but its Text is the texture on the BuyText
            // child.
            pageObject.AddComponent<LocalizedTexture>().Text = Texture("BuyText", pageObject, 640, 560, 600, 200);
            var title = Sprite("BuyTitle", pageObject, 640, 860, "buy_title", null, 400, 80);
            // The lockalizer targets the title's spriteName field by name: buy_title by default
            // and buy_title_de for German. The language and its value are added to their two lists
            // in step.
            var lockalizer = pageObject.AddComponent<MonoBehaviourLockalizer>();
            lockalizer.TargetMonoBehaviour = title;
            lockalizer.TargetField = "spriteName";
            lockalizer.DefaultValue = new SerializableValue { Type = SerializeType.String, StringValue = "buy_title" };
            lockalizer.LanguageObjectPair.Add(SystemLanguage.German);
            lockalizer.LocalizationValues.Add(new SerializableValue { Type = SerializeType.String, StringValue = "buy_title_de" });
            // Both buttons use no atlas. UIButtonLockable, as declared, adds nothing to
            // UIButtonSimple.
            BuyFullPage.BuyFullButton = Button<UIButtonLockable>("BuyFullButton", pageObject, 500, 200, "button_buy", null);
            BuyFullPage.CancelButton = Button<UIButtonSimple>("CancelButton", pageObject, 780, 200, "button_cancel", null);
        }

        /// <summary>
        /// x and y are world positions, not offsets from the parent: the popup buttons at (500,
        /// 360) are absolute, not relative to the popup at (640, 480).
        /// </summary>
        private static GameObject Node(string name, GameObject parent, float x, float y)
        {
            var node = new GameObject(name);
            node.transform.parent = parent.transform;
            node.transform.position = new Vector3(x, y);
            return node;
        }

        private static UISprite Sprite(string name, GameObject parent, float x, float y, string spriteName, UIAtlas atlas, int width, int height)
        {
            var sprite = Node(name, parent, x, y).AddComponent<UISprite>();
            sprite.atlas = atlas;
            sprite.spriteName = spriteName;
            sprite.width = width;
            sprite.height = height;
            return sprite;
        }

        private static UITexture Texture(string name, GameObject parent, float x, float y, int width, int height)
        {
            var texture = Node(name, parent, x, y).AddComponent<UITexture>();
            texture.width = width;
            texture.height = height;
            return texture;
        }

        /// <summary>
        /// Puts component T on a 160 by 70 sprite and returns T, not the object.
        /// </summary>
        private static T Button<T>(string name, GameObject parent, float x, float y, string spriteName, UIAtlas atlas) where T : Component
        {
            return Sprite(name, parent, x, y, spriteName, atlas, 160, 70).gameObject.AddComponent<T>();
        }

        /// <summary>
        /// Builds a 70 by 70 sprite that shows the normal name, and also when disabled, and the
        /// light name when hovered or pressed. It returns the object so the caller adds its own
        /// button component.
        /// </summary>
        private static GameObject ImageButton(string name, GameObject parent, float x, float y, string normal, string light, UIAtlas atlas)
        {
            var button = Sprite(name, parent, x, y, normal, atlas, 70, 70).gameObject.AddComponent<UIImageButton>();
            button.normalSprite = button.disabledSprite = normal;
            button.hoverSprite = button.pressedSprite = light;
            return button.gameObject;
        }
    }
}
