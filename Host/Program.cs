// The host does Unity's part: it builds each scene's objects with the game's scripts on them, loads
// the first scene, then reads commands from standard input, runs the frames and prints the log.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Program
{
    /// <summary>
    /// Given to each level's GameManager as levelTarget; the tests' Win helper issues three kills
    /// to match it.
    /// </summary>
    const int LevelTarget = 3;
    const string Usage = "usage: tap NAME | wait SECONDS | kill POINTS | load SCENE | answer RATED|REMIND|DECLINED|YES|NO | show";

    public static void Main()
    {
        // Makes float.TryParse in Command and the printed numbers use a dot on any machine, so
        // "wait 0.5" means half a second everywhere.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes();
        Engine.LoadScene("Loading");
        // Counts the log lines already written; each pass prints only the lines Engine.Log gained
        // since, so the Loading scene's lines appear before any input is read.
        int printed = 0;
        string line = "";
        do
        {
            // Blank lines are skipped silently and a rejected command prints the usage line; the
            // loop ends when a script calls Application.Quit or input runs out.
            if (line.Trim() != "" && !Command(line))
                Console.WriteLine(Usage);
            for (; printed < Engine.Log.Count; printed++)
                Console.WriteLine(Engine.Log[printed]);
        }
        while (!Engine.quit && (line = Console.ReadLine()) != null);
    }

    public static void Scenes()
    {
        Engine.Scenes["Loading"] = () =>
        {
            Build<LoadingScript>("", "logo logoText");
            // Built outside Build so that one object carries both forAddingAds and an AudioSource.
            GameObject keeper = new GameObject("AdsAndMusic");
            keeper.AddComponent<forAddingAds>();
            keeper.AddComponent<AudioSource>();
        };
        Engine.Scenes["MenuScene"] = () => Build<MenuScript>("PlayBtn MoreGamesBtn ShareBtn SettingsBtn FbLikeBtn LeaderboardBtn AchievementBtn", "titleName");
        Engine.Scenes["Settings"] = () => Build<SettingBtn>("MoreGamesBtn ShareBtn BackBtn SoundON SoundOFF FbLikeBtn", "its presents");
        Engine.Scenes["LvlSelection"] = () =>
        {
            // Tap names run "1 StartMissionBtn1 2 StartMissionBtn2 … 10 StartMissionBtn10" and
            // then the shared buttons; numbers that no field takes become tappable objects of
            // their own.
            SelectLevel select = Build<SelectLevel>(string.Concat(Enumerable.Range(1, 10).Select(i => i + " StartMissionBtn" + i + " ")) + "BackBtn HomeBtn ShareBtn MoreGamesBtn FbLikeBtn");
            // Every GameObject field starts at x = 10; the tests see a mission that stays locked
            // remain there and an opened one move to 0.
            foreach (FieldInfo field in typeof(SelectLevel).GetFields().Where(f => f.FieldType == typeof(GameObject)))
                ((GameObject)field.GetValue(select)).transform.position.x = 10;
        };
        for (int i = 1; i <= 10; i++)
            Engine.Scenes["Level1." + i] = () =>
            {
                GameObject level = new GameObject("Level");
                level.AddComponent<GameManager>().levelTarget = LevelTarget;
                level.AddComponent<DamageManager>();
            };
        Engine.Scenes["LevelComplete"] = () => Build<LevelComplete>("HomeBtn NextBtn MoreGamesBtn FbLikeBtn ShareBtn AchievementBtn LeaderboardBtn", "", "scoreText totalScoreText");
        Engine.Scenes["LevelFail"] = () => Build<LevelFail>("HomeBtn RetryBtn MoreGamesBtn FbLikeBtn ShareBtn");
    }

    /// <summary>
    /// Puts the script on an object and wires each of its GameObject fields to a new object. A field
    /// takes the tap name that it starts with (moregamesBtn takes MoreGamesBtn, SoundONBtn takes
    /// SoundON) and a Collider; tap names that no field takes get an object of their own.
    /// </summary>
    static T Build<T>(string taps, string fades = "", string texts = "") where T : MonoBehaviour, new()
    {
        T script = new GameObject(typeof(T).Name).AddComponent<T>();
        var names = taps.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
        foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            // Takes the first unused name, in the order given, that the field's name starts with,
            // and removes it so no second field takes it; with no match the object keeps the
            // field's name and gets no Collider, so it cannot be tapped.
            string tap = names.Find(n => field.Name.StartsWith(n, StringComparison.OrdinalIgnoreCase));
            names.Remove(tap);
            GameObject obj = new GameObject(tap ?? field.Name);
            if (tap != null)
                obj.AddComponent<Collider>();
            // An empty fades or texts splits into one empty string, which no field name equals.
            if (fades.Split(' ').Contains(field.Name))
                obj.AddComponent<Renderer>();
            if (texts.Split(' ').Contains(field.Name))
                obj.AddComponent<GUIText>();
            field.SetValue(script, obj);
        }
        // Leftover names, such as LvlSelection's "3", still get a Collider, so Physics.Raycast
        // finds them when tapped.
        foreach (string name in names)
            new GameObject(name).AddComponent<Collider>();
        return script;
    }

    /// <summary>
    /// Runs one command; false when it is wrong or unknown.
    /// </summary>
    public static bool Command(string line)
    {
        // Main never passes a blank line. arg is set only for exactly two words, so "tap" alone or
        // "wait 1 2" matches no case and gives false.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length == 2 ? words[1] : null;
        float seconds;
        int points;
        MNDialogResult result;
        switch (words[0])
        {
            case "tap" when arg != null:
                Engine.Tap(arg);
                return true;
            case "wait" when float.TryParse(arg, out seconds):
                Engine.Run(seconds);
                return true;
            case "kill" when int.TryParse(arg, out points):
                // One enemy of the level dies, standing in for the levels' gameplay.
                DamageManager.enemyCount++;
                DamageManager.Score += points;
                DamageManager.totalScore += points;
                return true;
            case "load" when arg != null:
                Engine.LoadScene(arg);
                return true;
            // Enum.TryParse also accepts digits such as "7"; Enum.IsDefined then rejects any value
            // outside the five results.
            case "answer" when Enum.TryParse(arg, out result) && Enum.IsDefined(result):
                // With no pop-up open the command still counts as valid, so a note is printed
                // rather than the usage.
                if (!MNP.Answer(result))
                    Console.WriteLine("no pop-up is open");
                return true;
            case "show" when words.Length == 1:
                Show();
                return true;
        }
        return false;
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName + ", sound " + (AudioListener.pause ? "paused" : "playing") + ", volume " + AudioListener.volume);
        // One line per object in creation order; alpha appears only with a Renderer and text only
        // with a GUIText.
        foreach (GameObject o in Engine.Objects)
            Console.WriteLine("  " + o.name + (o.activeSelf ? " active" : " inactive") + " x " + o.transform.position.x.ToString("0.##") + " y " + o.transform.position.y.ToString("0.##")
                + (o.renderer != null ? " alpha " + o.renderer.material.color.a.ToString("0.##") : "") + (o.guiText != null ? " text " + o.guiText.text : ""));
    }
}
