/*
 * Runs the game without a screen. The constructor resets the host, loads the splash and steps
 * 60-fps frames until the game scene exists. Execute turns each text command into a button click,
 * synthetic pointer events or a host call, advances time, then prints the current menu. The
 * printout lists visible texts and buttons, the level selector on the main menu, coins, moves,
 * hint pointers, an attention arrow, and a text board built from active Slot objects. A button
 * counts as visible when no ancestor up to its menu has zero x-scale, which matches how hidden
 * buttons are built.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Game.Slots;
using Game.UI.LanguageSelect;
using Game.UI.Main;
using Lanravex.Data.Spatial;
using Lanravex.Levels.Selector;
using Lanravex.UI.Core;
using Lanravex.UI.State;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// Starts the game on a data folder and plays it by text commands; each returns the screen.
    /// </summary>
    public class Session
    {
        public const float FRAME = 1f / 60;

        public Session(string dataPath)
        {
            // Resetting first clears anything left on the host by an earlier session before the
            // scenes are registered again.
            Host.Reset();
            Host.SetPersistentDataPath(dataPath);
            Host.SetScreenSize(1080, 1920);
            Scenes.Register();
            Host.LoadScene(Scenes.SPLASH);
            // Waits at most 600 frames, 10 seconds of game time, for the splash loader to build
            // the game scene.
            for (int i = 0; i < 600 && Scene == null; i++)
            {
                Host.RunFrame(FRAME);
            }
            if (Scene == null)
            {
                throw new InvalidOperationException("The game scene did not load");
            }
            // One more second of frames runs before the first screen is printed.
            Run(1);
        }

        public Scene Scene
        {
            get { return Scenes.current; }
        }

        public void Run(float seconds)
        {
            // The frame count is the seconds times 60, rounded: wait 0.25 runs 15 frames, and 0 or
            // a negative value runs none.
            for (int i = 0; i < (int)Math.Round(seconds * 60); i++)
            {
                Host.RunFrame(FRAME);
            }
        }

        public string Execute(string command)
        {
            string[] words = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string message = null;
            // Every command except show, wait and the early returns advances one second.
            float seconds = 1;
            switch (words.Length == 0 ? "" : words[0])
            {
                case "show":
                    seconds = 0;
                    break;
                case "click":
                    // Joining the remaining words lets a name with spaces still match.
                    message = Click(string.Join(" ", words.Skip(1)));
                    break;
                case "swipe":
                    message = Swipe(words);
                    break;
                case "wait":
                    // Invariant culture makes "0.5" parse the same under any system locale. A
                    // failed parse returns before any frame runs.
                    if (words.Length != 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                    {
                        return "usage: wait SECONDS";
                    }
                    break;
                case "back":
                    Host.PressKey(KeyCode.Escape);
                    break;
                case "pause":
                    Host.Pause();
                    break;
                case "resume":
                    Host.Resume();
                    break;
                case "quit":
                    Host.Quit();
                    // Quit returns without running frames or printing a screen.
                    return "bye";
                default:
                    // An empty line also ends up here.
                    return "commands: show, click NAME, swipe X Z N|E|S|W, wait SECONDS, back, pause, resume, quit";
            }
            Run(seconds);
            return (message == null ? "" : message + "\n") + Print();
        }

        private string Click(string name)
        {
            // Only buttons listed by Buttons() can be clicked, so hidden ones and buttons on other
            // menus give "no button".
            Button button = Buttons().FirstOrDefault(b => Matches(b, name));
            if (button == null)
            {
                return "no button " + name;
            }
            // onClick is invoked directly, without the event system, so the interactable check has
            // to be made here.
            if (!button.interactable)
            {
                return name + " is disabled";
            }
            button.onClick.Invoke();
            return null;
        }

        private static bool Matches(Button button, string name)
        {
            LanguageButton language = button.GetComponent<LanguageButton>();
            // Names compare case-insensitively; a language button also answers to its enum value's
            // name.
            return string.Equals(Name(button), name, StringComparison.OrdinalIgnoreCase)
                || language != null && string.Equals(language.language.ToString(), name, StringComparison.OrdinalIgnoreCase);
        }

        private static string Name(Button button)
        {
            LevelButton level = button.GetComponent<LevelButton>();
            // Level buttons answer to "Level" plus their number, e.g. Level3, whatever their
            // object is called.
            return level != null ? "Level" + level.GetLevelId().levelNo : button.name;
        }

        private string Swipe(string[] words)
        {
            float x, z;
            // When the command does not have exactly four words, the first parse gets an empty
            // string and fails. The short-circuit then keeps words[2] from being read on a shorter
            // array. Direction names are upper-cased, so "n" works.
            string directionName = words.Length == 4 ? words[3].ToUpperInvariant() : "";
            if (!float.TryParse(words.Length == 4 ? words[1] : "", NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out z)
                || !Direction.ALL.Any(it => it.name == directionName))
            {
                return "usage: swipe X Z N|E|S|W";
            }
            // Swipes are refused while another menu or the hint tutorial is on top, so input never
            // reaches a covered board.
            if (Scene.menus.currentMenu != Scene.gameMenu)
            {
                return "the board is covered by " + Scene.menus.currentMenu.GetType().Name;
            }
            if (Scene.hintTutorial.InForeground())
            {
                return "the board is covered by HintTutorial";
            }
            // Board coordinates map to world x and z at height 0; the drag ends one direction
            // vector further on.
            Vector3 from = new Vector3(x, 0, z);
            Vector3 to = from + Direction.ForName(directionName).ToVector3();
            InputPlane plane = Scene.inputPlane;
            // Down, drag and up go straight to the InputPlane's handlers, in the order a real
            // swipe would produce.
            plane.OnPointerDown(Pointer(plane, from));
            plane.OnDrag(Pointer(plane, to));
            plane.OnPointerUp(Pointer(plane, to));
            return null;
        }

        private static PointerEventData Pointer(InputPlane plane, Vector3 position)
        {
            // The event has no event system. Only the raycast's object and world position are
            // filled in.
            PointerEventData data = new PointerEventData(null);
            data.pointerCurrentRaycast = new RaycastResult { gameObject = plane.gameObject, worldPosition = position };
            return data;
        }

        private IEnumerable<Button> Buttons()
        {
            Menu menu = Scene.menus.currentMenu;
            // The level selector lives outside MainMenu, so its buttons are added only while that
            // menu is current.
            IEnumerable<Button> levels = menu is MainMenu ? Scene.levelSelector.GetComponentsInChildren<Button>() : new Button[0];
            // Without the `true` flag, only active buttons are found.
            return menu.GetComponentsInChildren<Button>().Where(b => Visible(b.transform, menu.transform)).Concat(levels);
        }

        private static bool Visible(Transform t, Transform top)
        {
            // The walk stops at the menu, so scales above it are ignored; any zero x-scale on the
            // way hides the element.
            for (; t != null && t != top; t = t.parent)
            {
                if (t.localScale.x == 0)
                {
                    return false;
                }
            }
            return true;
        }

        public string Print()
        {
            Menu menu = Scene.menus.currentMenu;
            StringBuilder s = new StringBuilder("menu: " + menu.GetType().Name + "\ntexts:");
            foreach (Text text in menu.GetComponentsInChildren<Text>())
            {
                if (text.text != "" && Visible(text.transform, menu.transform))
                {
                    s.Append(" | " + text.text);
                }
            }
            s.Append("\nbuttons:");
            List<string> levels = new List<string>();
            foreach (Button b in Buttons())
            {
                LevelButton level = b.GetComponent<LevelButton>();
                LanguageButton language = b.GetComponent<LanguageButton>();
                ColorEnabledIndicator indicator = b.GetComponent<ColorEnabledIndicator>();
                // A selected language gets "*", and a toggle adds " on" or " off" by its indicator
                // color, e.g. "[ToggleFx on]".
                string name = Name(b) + (language != null && language.selectedMarker.activeSelf ? "*" : "")
                    + (indicator != null ? (indicator.graphic.color == indicator.enabledColor ? " on" : " off") : "");
                if (level != null)
                {
                    levels.Add(name + "=" + level.GetState());
                }
                else
                {
                    // Disabled buttons appear in parentheses, e.g. "(Undo disabled)".
                    s.Append(b.interactable ? " [" + name + "]" : " (" + name + " disabled)");
                }
            }
            if (levels.Count > 0)
            {
                s.Append("\nlevels: " + string.Join(" ", levels));
            }
            // Shows both the stored coin count and the text the inventory displays.
            s.Append("\ncoins: " + Scene.progress.GetCoins() + " (shown " + Scene.coinInventory.amountText.text + ")");
            s.Append("\nmoves: " + Scene.gameMenu.GetMovesLeft());
            foreach (Transform child in Scene.pointers.transform)
            {
                if (child.name.StartsWith("Pointer"))
                {
                    // The rounded y angle matches the direction whose yRotation differs from it by
                    // a multiple of 360; adding 360 keeps the difference from going negative.
                    // First throws if no direction matches.
                    Direction d = Direction.ALL.First(it => ((int)Math.Round(child.eulerAngles.y) - it.yRotation + 360) % 360 == 0);
                    s.Append("\npointer: " + Math.Round(child.position.x) + "," + Math.Round(child.position.z) + "," + d.name);
                }
            }
            // Any hint-panel child named like the AttentionArrow template counts as a shown arrow.
            if (Scene.gameMenu.hintPanel.transform.Cast<Transform>().Any(child => child.name.StartsWith("AttentionArrow")))
            {
                s.Append("\nattention arrow");
            }
            Board(s);
            return s.ToString();
        }

        private static void Board(StringBuilder s)
        {
            // Only slots on active objects are drawn, so inactive templates are left out.
            Slot[] slots = Host.Objects().Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Slot>()).Where(it => it != null).ToArray();
            if (slots.Length == 0)
            {
                return;
            }
            // The grid size comes from the largest slot coordinates: slots up to x=2, z=1 give a
            // 3×2 grid.
            int width = slots.Max(it => it.x) + 1;
            int height = slots.Max(it => it.z) + 1;
            char[][] rows = Enumerable.Range(0, height).Select(_ => new string(' ', width).ToCharArray()).ToArray();
            List<GameObject> walls = new List<GameObject>();
            List<string> wallTexts = new List<string>();
            // Slots are ordered by x, then z (this assumes z stays below 1000). So when two slots
            // report the same wall, the first one in that order names it.
            foreach (Slot slot in slots.OrderBy(it => it.x * 1000 + it.z))
            {
                // Rows are flipped so larger z is printed higher: in a 3×2 grid, slot (2,0) goes
                // to rows[1][2]. A character shows the first letter of its direction; otherwise
                // '#' means no platform, 'G' a goal and '.' an empty platform.
                rows[height - 1 - slot.z][slot.x] = slot.HasCharacter() ? slot.GetCharacter().GetDirection().name[0]
                    : !slot.HasPlatform() ? '#' : slot.HasGoal() ? 'G' : '.';
                foreach (Direction d in Direction.ALL)
                {
                    GameObject wall = slot.GetWallInDirectionOrNull(d);
                    // A wall shared by two neighbouring slots would be returned by both, so each
                    // wall object is listed once.
                    if (wall != null && !walls.Contains(wall))
                    {
                        walls.Add(wall);
                        wallTexts.Add(slot.x + "," + slot.z + "," + d.name);
                    }
                }
            }
            s.Append("\nboard:\n" + string.Join("\n", rows.Select(r => new string(r))));
            s.Append("\nwalls: " + string.Join(" ", wallTexts));
        }
    }
}
