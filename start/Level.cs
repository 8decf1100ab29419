//The start: does the engine's part. Builds the level as its scene would hold it, then plays one typed command a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using ControlFreak2;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Level
{
    public WeaponShop shop;
    public GameObject player, gunPickup, ammoPickup, closeButton;
    public Transport transport;
    public List<GameObject> targets = new List<GameObject>();

    public Level(int money)
    {
        //A new level starts from an empty scene
        GameObject.scene.Clear();
        Make("Main Manager").AddComponent<Main_Manager>().money = money;

        //Shop item prefab: button, name text, image, lock and equiped marker
        var prefab = Make("Item");
        prefab.AddComponent<Button>();
        var holder = prefab.AddComponent<ItemHolder>();
        holder.itemName = Part<Text>("Name", prefab);
        holder.itemImage = Part<Image>("Image", prefab);
        holder.locked = Make("Locked", prefab);
        holder.equiped = Make("Equiped", prefab);

        var s = Make("Weapon Shop");
        shop = s.AddComponent<WeaponShop>();
        shop.itemHolderPrefab = prefab;
        shop.grid = Make("Grid", s).transform;
        shop.selectedWeaponMainTitle = Part<Text>("Title", s);
        shop.selectedWeaponMainImage = Part<Image>("Icon", s);
        shop.buyButtonMoneyText = Part<Text>("Price", s);
        // Wire makes a child with a Button whose click runs shop.BuyWeapon, and the "buy" command
        // presses it.
        shop.buyButton = Wire("Buy Button", s, shop.BuyWeapon);
        shop.moneyPackagesPanel = Make("Money Packages", s);
        // The close button is a child of this panel, so while the panel is hidden
        // activeInHierarchy is false and pressing "close" only reports that it is not shown.
        shop.moneyPackagesPanel.SetActive(false);
        closeButton = Wire("Close Button", shop.moneyPackagesPanel, shop.closeMoneyPackagesPanel);
        shop.weaponPower = Part<Image>("Power", s);
        shop.weaponFireRate = Part<Image>("Fire Rate", s);
        shop.weaponAccuracy = Part<Image>("Accuracy", s);
        shop.weaponAmmos = Part<Image>("Ammos", s);
        // AddWeapon derives the other fillings from power: Shotgun with 0.8 gets fire rate 0.4,
        // accuracy 0.2 and ammos 0.5, the numbers the tests expect.
        AddWeapon("Pistol", 0, 0.2f);
        AddWeapon("Shotgun", 100, 0.8f);
        AddWeapon("Rifle", 250, 0.6f);

        // The "Player" tag is what the "stay" command compares against, and the inventory starts
        // holding weapon 0 only.
        player = Make("FPS Player");
        player.tag = "Player";
        player.AddComponent<Collider>();
        player.AddComponent<PlayerInventory>().weapons.Add(0);
        gunPickup = Make("Weapon Pickup");
        gunPickup.AddComponent<WeaponPickup>().weaponNumber = 1;
        gunPickup.AddComponent<Touchgun>();
        ammoPickup = Make("Ammo Pickup");
        ammoPickup.AddComponent<AmmoPickup>().ammoToAdd = 30;
        ammoPickup.AddComponent<TouchAmmo>();

        // The transport button is made at the root, not under the zone, and starts hidden.
        transport = Make("Transport Zone").AddComponent<Transport>();
        transport.teleportpoint = Make("Teleport Point", null, 50, 0, 50).transform;
        transport.yourplayer = player;
        transport.transportbutton = Wire("Transport Button", null, transport.oky);
        transport.transportbutton.SetActive(false);

        // The camera sits at (0, 1, 0), the same x and y as every target, so the stub's ray
        // straight along +z passes through all of them.
        var cam = Make("Main Camera", null, 0, 1, 0);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<BasicShooter>().Crosshair = new Texture { width = 32, height = 32 };
        // Enemies at z 20, 40 and 80 with the untagged crate at 60 between the last two, so a shot
        // at the crate's depth meets it before the farthest enemy.
        foreach (var z in new[] { 20, 40, 80 })
        {
            Target("Enemy " + z, z).tag = "Enemy";
        }
        Target("Crate", 60);

        // All objects get Awake before any gets Start, so Main_Manager.instance is set before any
        // script's Start reads it.
        Send("Awake", "Start");
    }

    /// <summary>
    /// A null parent makes a root object; the position is stored as given.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    static T Part<T>(string name, GameObject parent) where T : Component, new() => Make(name, parent).AddComponent<T>();

    static GameObject Wire(string name, GameObject parent, UnityAction call)
    {
        var b = Part<Button>(name, parent);
        b.onClick.AddListener(call);
        return b.gameObject;
    }

    //Placeholder sprite and fillings
    void AddWeapon(string name, int price, float power)
    {
        // WeaponID is the list count before the add, so it equals the weapon's index: Pistol 0,
        // Shotgun 1, Rifle 2.
        shop.weaponlist.Add(new Weapon { WeaponName = name, WeaponImage = new Sprite(), WeaponID = shop.weaponlist.Count, WeaponPrice = price, WeaponPower = power, WeaponFireRate = power / 2, WeaponAccuracy = power / 4, WeaponAmmos = 0.5f });
    }

    /// <summary>
    /// Each target goes into targets so State can report which ones are still alive after
    /// destruction.
    /// </summary>
    GameObject Target(string name, float z)
    {
        var g = Make(name, null, 0, 1, z);
        g.AddComponent<Collider>();
        targets.Add(g);
        return g;
    }

    //Calls the methods on every object of the scene, in turn, as the engine does
    static void Send(params string[] methods)
    {
        // The scene is copied for every method because a script may destroy or create objects
        // mid-call, and changing a List while enumerating it throws; objects made during one pass
        // are only reached by the next method.
        foreach (var m in methods)
            foreach (var g in GameObject.scene.ToList())
                g.SendMessage(m);
    }

    /// <summary>
    /// Press returns a message when the button or an ancestor is inactive, and an empty string when
    /// it clicked.
    /// </summary>
    static string Press(GameObject button)
    {
        if (!button.activeInHierarchy) return button.name + " is not shown\n";
        button.GetComponent<Button>().onClick.Invoke();
        return "";
    }

    //One frame: the command, then Update and OnGUI of the scripts
    public string Play(string line)
    {
        // The split stops at three parts, so "touch gun FPS Player" keeps "FPS Player" whole in
        // w[2], and the part count joins the verb in the case tuple, e.g. "select 1" matches
        // ("select", 2).
        var w = line.Trim().Split(' ', 3);
        string a = w.Length > 1 ? w[1] : "", said = "";
        switch ((w[0], w.Length))
        {
            // A non-number or an index past the last grid child falls through to the default
            // message.
            case ("select", 2) when int.TryParse(a, out var n) && shop.grid.children.ElementAtOrDefault(n) is Transform item:
                said = Press(item.gameObject);
                break;
            case ("buy", 1):
                said = Press(shop.buyButton);
                break;
            case ("close", 1):
                said = Press(closeButton);
                break;
            // The collider named by w[2] is found among active objects, or else a new object of
            // that name is made, and that object stays in the scene.
            case ("touch", 3) when a == "gun" || a == "ammo":
                (a == "gun" ? gunPickup : ammoPickup).SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find(w[2]) ?? new GameObject(w[2]) });
                break;
            case ("stay", 2):
                // Any tag other than the player's makes a new object with that tag and a Collider,
                // which also stays in the scene.
                transport.gameObject.SendMessage("OnTriggerStay", a == player.tag ? player.GetComponent<Collider>() : new GameObject(a) { tag = a }.AddComponent<Collider>());
                break;
            case ("leave", 1):
                transport.gameObject.SendMessage("OnTriggerExit");
                break;
            case ("go", 1):
                said = Press(transport.transportbutton);
                break;
            case ("click", 1):
                // Pressing button 0 makes GetMouseButtonDown(0) true only during this frame's
                // Update, since it is reset to -1 right after.
                CF2Input.pressed = 0;
                break;
            default:
                said = "unknown or malformed: " + line + "\n";
                break;
        }
        // Clearing the draw list first means State shows only what this frame's OnGUI drew.
        GUI.drawn.Clear();
        Send("Update", "OnGUI");
        CF2Input.pressed = -1;
        return said + State();
    }

    //What the player would see
    public string State()
    {
        var inventory = player.GetComponent<PlayerInventory>();
        // The "remaining" line keeps targets through the implicit bool, which is false once a
        // target was destroyed.
        return string.Join("\n",
            "money " + Main_Manager.instance.money,
            $"selected {shop.selectedWeaponMainTitle.text}, price {shop.buyButtonMoneyText.text}, fills {shop.weaponPower.fillAmount} {shop.weaponFireRate.fillAmount} {shop.weaponAccuracy.fillAmount} {shop.weaponAmmos.fillAmount}",
            $"buy button {Shown(shop.buyButton)}, money packages {Shown(shop.moneyPackagesPanel)}",
            "items: " + string.Join(", ", shop.grid.children.Select(t => t.GetComponent<ItemHolder>()).Select(h => h.itemName.text + (h.locked.activeSelf ? " locked" : "") + (h.equiped.activeSelf ? " equipped" : ""))),
            $"player at {player.transform.position}, weapons {string.Join(" ", inventory.weapons)}, ammo {inventory.ammo}",
            $"in level: weapon pickup {gunPickup.activeInHierarchy}, ammo pickup {ammoPickup.activeInHierarchy}",
            "transport button " + Shown(transport.transportbutton),
            "crosshair drawn at " + string.Join(" ", GUI.drawn.Select(d => d.Item1)),
            "cursor locked " + CFScreen.lockCursor,
            "remaining: " + string.Join(", ", targets.Where(t => t).Select(t => t.name)));
    }

    static string Shown(GameObject g) => g.activeInHierarchy ? "shown" : "hidden";

    static void Main(string[] args)
    {
        // Money comes from the first argument, 100 without one; int.Parse throws on text that is
        // not a number.
        var level = new Level(args.Length > 0 ? int.Parse(args[0]) : 100);
        Console.WriteLine(level.State());
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(level.Play(line));
        // Saved values reach the file only here, after standard input ends.
        PlayerPrefs.Save();
    }
}
