/*
 * Runs an in-game store of nine items whose unlock flags persist in PlayerPrefs under the keys
 * "Item0" to "Item8", each stored as 0 or 1. Start loads or seeds those flags, then
 * RenderItemButtons picks each button's sprite from its flag and from _ActiveItem, the one colour
 * item currently selected. The public ItemN methods take a status string. "Unlock" spends coins
 * held by GameManager, copies the balance into the "CoinsKey" pref that the coin label reads, and
 * saves. "Active" recolours the player through PlayerController and redraws the buttons. Item 8
 * differs: it has no active state and switches on hardcore mode in UI.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour
{
    /// <summary>
    /// Set in the constructor, so it points at the most recently constructed StoreManager; other
    /// scripts reach the store through it.
    /// </summary>
    public static StoreManager Instance;

    /// <summary>
    /// Label showing the coin balance. It is filled from the "CoinsKey" pref, not from GameManager,
    /// so that pref must be written before the label is refreshed.
    /// </summary>
    public TextMesh Coins;

    public enum ActiveItem { item0, item1, item2, item3, item4, item5, item6, item7 };
    /// <summary>
    /// Holds which of items 0 to 7 is the selected colour. Since item0 is the enum's zero value,
    /// item 0 counts as selected until another is chosen or the inspector sets otherwise. Nothing
    /// here writes it to PlayerPrefs.
    /// </summary>
    public ActiveItem _ActiveItem;

    //Unlocked  items
    public int Item0Unlocked;
    /// <summary>
    /// Each ItemNUnlocked field mirrors the pref "ItemN": 0 means locked and 1 means unlocked, and
    /// RenderItemButtons tests for exactly these two values.
    /// </summary>
    public int Item1Unlocked;
    public int Item2Unlocked;
    public int Item3Unlocked;
    public int Item4Unlocked;
    public int Item5Unlocked;
    public int Item6Unlocked;
    public int Item7Unlocked;
    public int Item8Unlocked;

    //Sprites(Locked/Unlocked) For Item Button
    public Sprite SpItemLocked;

    /// <summary>
    /// Items 0 to 7 share SpItemLocked while locked and switch between their own Unlocked and
    /// Active sprites. Item 8 instead has its own locked sprite and no active one.
    /// </summary>
    public Sprite SpItem0Unlocked;
    public Sprite SpItem0Active;

    public Sprite SpItem1Unlocked;
    public Sprite SpItem1Active;

    public Sprite SpItem2Unlocked;
    public Sprite SpItem2Active;

    public Sprite SpItem3Unlocked;
    public Sprite SpItem3Active;

    public Sprite SpItem4Unlocked;
    public Sprite SpItem4Active;

    public Sprite SpItem5Unlocked;
    public Sprite SpItem5Active;

    public Sprite SpItem6Unlocked;
    public Sprite SpItem6Active;

    public Sprite SpItem7Unlocked;
    public Sprite SpItem7Active;
    public Sprite SpItem8Locked;
    public Sprite SpItem8Unlocked;
    public Sprite SpItem9Locked;
    public Sprite SpItem9Unlocked;

    //? References To The Respective Item "Sprite" For UI
    public GameObject ItemButton0;

    public GameObject ItemButton1;
    public GameObject ItemButton2;
    public GameObject ItemButton3;
    public GameObject ItemButton4;
    public GameObject ItemButton5;
    public GameObject ItemButton6;
    public GameObject ItemButton7;
    public GameObject ItemButton8;
    public GameObject ItemButton9;

    /// <summary>
    /// matColorN is the material handed to PlayerController when item N is made active.
    /// </summary>
    public Material matColor0;
    public Material matColor1;
    public Material matColor2;
    public Material matColor3;
    public Material matColor4;
    public Material matColor5;
    public Material matColor6;
    public Material matColor7;

    public StoreManager()
    {
        Instance = this;
    }

    void Start()
    {
        // The "Item1" key acts as the first-run marker: if it is missing, all nine flags are
        // seeded.
        if (!PlayerPrefs.HasKey("Item1"))
        {
            // Writes 0 under "Item0" through "Item8" (i runs from 0 to 8), then item 0 is
            // overwritten with 1 so one colour is owned from the first run.
            for (int i = 0; i < 9; i++)
            {
                PlayerPrefs.SetInt("Item" + i, 0);
            }
            //? Unlock 1st item it's default
            PlayerPrefs.SetInt("Item" + 0, 1);
            Item0Unlocked = 1;

            // Flushes the seeded flags to disk so the next launch finds "Item1" and takes the load
            // branch.
            PlayerPrefs.Save();
        }
        else
        {
            // GetInt returns 0 for an absent key, so a missing flag reads as locked.
            Item0Unlocked = PlayerPrefs.GetInt("Item0");
            Item1Unlocked = PlayerPrefs.GetInt("Item1");
            Item2Unlocked = PlayerPrefs.GetInt("Item2");
            Item3Unlocked = PlayerPrefs.GetInt("Item3");
            Item4Unlocked = PlayerPrefs.GetInt("Item4");
            Item5Unlocked = PlayerPrefs.GetInt("Item5");
            Item6Unlocked = PlayerPrefs.GetInt("Item6");
            Item7Unlocked = PlayerPrefs.GetInt("Item7");
            Item8Unlocked = PlayerPrefs.GetInt("Item8");
        }

        // Sprites are drawn only after the flags are loaded, because RenderItemButtons reads the
        // fields, not the prefs.
        RenderItemButtons();
        SetCoinsOnUI();
    }

    /// <summary>
    /// Reads "CoinsKey" with GetInt, which yields 0 when the key has never been written, and shows
    /// it as text.
    /// </summary>
    private void SetCoinsOnUI()
    {
        //? Every Time when function will be called, it'll be set coins to UI
        Coins.text = "" + PlayerPrefs.GetInt("CoinsKey");
    }

    /// <summary>
    /// Flushes pending PlayerPrefs writes to disk.
    /// </summary>
    private void SaveStoreItem()
    {
        PlayerPrefs.Save();
    }

    //? This function is for setting locked/unlocked sprite for every item button
    private void RenderItemButtons()
    {
        //? Item #0
        if (Item0Unlocked == 0)
        {
            // For each of items 0 to 7 the checks run in order. A flag of 0 gives the shared
            // locked sprite, a flag of 1 on a non-selected item gives its unlocked sprite, and
            // otherwise the selected item gets its active sprite. Example: with _ActiveItem =
            // item2, Item2Unlocked = 1 and Item3Unlocked = 1, button 2 shows SpItem2Active and
            // button 3 shows SpItem3Unlocked. A locked item keeps SpItemLocked even when selected,
            // because the flag test comes first.
            SpriteRenderer item0 = ItemButton0.gameObject.GetComponent<SpriteRenderer>();
            item0.sprite = SpItemLocked;
        }
        else if (Item0Unlocked == 1 && _ActiveItem != ActiveItem.item0)
        {
            SpriteRenderer item0 = ItemButton0.gameObject.GetComponent<SpriteRenderer>();
            item0.sprite = SpItem0Unlocked;
            // Every unlocked, non-selected button refreshes the coin label, so after an unlock the
            // label picks up the new "CoinsKey" value during the redraw.
            SetCoinsOnUI();
        }
        else if (_ActiveItem == ActiveItem.item0)
        {
            SpriteRenderer item0 = ItemButton0.gameObject.GetComponent<SpriteRenderer>();
            item0.sprite = SpItem0Active;
        }

        //! Item #1
        if (Item1Unlocked == 0)
        {
            SpriteRenderer item1 = ItemButton1.gameObject.GetComponent<SpriteRenderer>();
            item1.sprite = SpItemLocked;
        }
        else if (Item1Unlocked == 1 && _ActiveItem != ActiveItem.item1)
        {
            SpriteRenderer item1 = ItemButton1.gameObject.GetComponent<SpriteRenderer>();
            item1.sprite = SpItem1Unlocked;
            SetCoinsOnUI();
        }
        else if (_ActiveItem == ActiveItem.item1)
        {
            SpriteRenderer item1 = ItemButton1.gameObject.GetComponent<SpriteRenderer>();
            item1.sprite = SpItem1Active;
        }

        //! Item #2
        if (Item2Unlocked == 0)
        {
            SpriteRenderer item2 = ItemButton2.gameObject.GetComponent<SpriteRenderer>();
            item2.sprite = SpItemLocked;
        }
        else if (Item2Unlocked == 1 && _ActiveItem != ActiveItem.item2)
        {
            SpriteRenderer item2 = ItemButton2.gameObject.GetComponent<SpriteRenderer>();
            item2.sprite = SpItem2Unlocked;
            SetCoinsOnUI();
        }
        else if (_ActiveItem == ActiveItem.item2)
        {
            SpriteRenderer item2 = ItemButton2.gameObject.GetComponent<SpriteRenderer>();
            item2.sprite = SpItem2Active;
        }

        //! Item #3
        if (Item3Unlocked == 0)
        {
            SpriteRenderer item3 = ItemButton3.gameObject.GetComponent<SpriteRenderer>();
            item3.sprite = SpItemLocked;
        }
        else if (Item3Unlocked == 1 && _ActiveItem != ActiveItem.item3)
        {
            SpriteRenderer item3 = ItemButton3.gameObject.GetComponent<SpriteRenderer>();
            item3.sprite = SpItem3Unlocked;
            SetCoinsOnUI();
        }
        else if (_ActiveItem == ActiveItem.item3)
        {
            SpriteRenderer item3 = ItemButton3.gameObject.GetComponent<SpriteRenderer>();
            item3.sprite = SpItem3Active;
        }

        //! Item #4
        if (Item4Unlocked == 0)
        {
            SpriteRenderer item4 = ItemButton4.gameObject.GetComponent<SpriteRenderer>();
            item4.sprite = SpItemLocked;
        }
        else if (Item4Unlocked == 1 && _ActiveItem != ActiveItem.item4)
        {
            SpriteRenderer item4 = ItemButton4.gameObject.GetComponent<SpriteRenderer>();
            item4.sprite = SpItem4Unlocked;
            SetCoinsOnUI();
        }
        else if (_ActiveItem == ActiveItem.item4)
        {
            SpriteRenderer item4 = ItemButton4.gameObject.GetComponent<SpriteRenderer>();
            item4.sprite = SpItem4Active;
        }

        //! Item #5
        if (Item5Unlocked == 0)
        {
            SpriteRenderer item5 = ItemButton5.gameObject.GetComponent<SpriteRenderer>();
            item5.sprite = SpItemLocked;
        }
        else if (Item5Unlocked == 1 && _ActiveItem != ActiveItem.item5)
        {
            SpriteRenderer item5 = ItemButton5.gameObject.GetComponent<SpriteRenderer>();
            item5.sprite = SpItem5Unlocked;
            SetCoinsOnUI();
        }
        else if (_ActiveItem == ActiveItem.item5)
        {
            SpriteRenderer item5 = ItemButton5.gameObject.GetComponent<SpriteRenderer>();
            item5.sprite = SpItem5Active;
        }

        //! Item #6
        if (Item6Unlocked == 0)
        {
            SpriteRenderer item6 = ItemButton6.gameObject.GetComponent<SpriteRenderer>();
            item6.sprite = SpItemLocked;
        }
        else if (Item6Unlocked == 1 && _ActiveItem != ActiveItem.item6)
        {
            SpriteRenderer item6 = ItemButton6.gameObject.GetComponent<SpriteRenderer>();
            item6.sprite = SpItem6Unlocked;
            SetCoinsOnUI();
        }
        else if (_ActiveItem == ActiveItem.item6)
        {
            SpriteRenderer item6 = ItemButton6.gameObject.GetComponent<SpriteRenderer>();
            item6.sprite = SpItem6Active;
        }

        //! Item #7
        if (Item7Unlocked == 0)
        {
            SpriteRenderer item7 = ItemButton7.gameObject.GetComponent<SpriteRenderer>();
            item7.sprite = SpItemLocked;
        }
        else if (Item7Unlocked == 1 && _ActiveItem != ActiveItem.item7)
        {
            SpriteRenderer item7 = ItemButton7.gameObject.GetComponent<SpriteRenderer>();
            item7.sprite = SpItem7Unlocked;
            SetCoinsOnUI();
        }
        else if (_ActiveItem == ActiveItem.item7)
        {
            SpriteRenderer item7 = ItemButton7.gameObject.GetComponent<SpriteRenderer>();
            item7.sprite = SpItem7Active;
        }

        //! Item #8
        if (Item8Unlocked == 0)
        {
            // Item 8 has only two states. It is no member of ActiveItem, so it never gets an
            // active sprite.
            SpriteRenderer item8 = ItemButton8.gameObject.GetComponent<SpriteRenderer>();
            item8.sprite = SpItem8Locked;
        }
        else if (Item8Unlocked == 1)
        {
            SpriteRenderer item8 = ItemButton8.gameObject.GetComponent<SpriteRenderer>();
            item8.sprite = SpItem8Unlocked;
            SetCoinsOnUI();
        }
    }

    public void Item0(string status)
    {
        // status must match "Unlock" or "Active" exactly, case included; any other string does
        // nothing.
        if (status == "Unlock")
        {
            Item0Unlocked = 1;
            PlayerPrefs.SetInt("Item0", 1);
            // An unlock costs 100 coins, so a balance of 350 becomes 250. That balance is then
            // copied into "CoinsKey" for the label and for the next launch.
            GameManager.Instance.Coins -= 100;
            PlayerPrefs.SetInt("CoinsKey", GameManager.Instance.Coins);
            // Redrawn before Save. SetInt has already updated "CoinsKey" in memory, so the label
            // shows the new balance either way.
            RenderItemButtons();
            PlayerPrefs.Save();
        }

        else if (status == "Active")
        {
            // Recolours the player and records the selection, then redraws all buttons so the
            // previously selected item falls back to its unlocked sprite.
            PlayerController.Instance.ChangeMaterial(matColor0);
            _ActiveItem = ActiveItem.item0;
            SpriteRenderer item0 = ItemButton0.gameObject.GetComponent<SpriteRenderer>();
            item0.sprite = SpItem0Active;
            RenderItemButtons();
        }
    }

    /// <summary>
    /// Same flow as Item0, for item 1 with matColor1 and the "Item1" key. Items 2 to 7 repeat it
    /// with their own index.
    /// </summary>
    public void Item1(string status)
    {
        if (status == "Unlock")
        {
            Item1Unlocked = 1;
            PlayerPrefs.SetInt("Item1", 1);
            GameManager.Instance.Coins -= 100;
            PlayerPrefs.SetInt("CoinsKey", GameManager.Instance.Coins);
            RenderItemButtons();
            PlayerPrefs.Save();
        }

        else if (status == "Active")
        {
            // Selection here does not test Item1Unlocked. If item 1 is still locked, the redraw
            // keeps SpItemLocked on its button while the player's material still changes.
            PlayerController.Instance.ChangeMaterial(matColor1);
            _ActiveItem = ActiveItem.item1;
            RenderItemButtons();
        }
    }

    public void Item2(string status)
    {
        if (status == "Unlock")
        {
            Item2Unlocked = 1;
            PlayerPrefs.SetInt("Item2", 1);
            GameManager.Instance.Coins -= 100;
            PlayerPrefs.SetInt("CoinsKey", GameManager.Instance.Coins);
            RenderItemButtons();
            PlayerPrefs.Save();
        }

        else if (status == "Active")
        {
            // Setting _ActiveItem before the redraw is what moves the active sprite onto button 2.
            PlayerController.Instance.ChangeMaterial(matColor2);
            _ActiveItem = ActiveItem.item2;
            RenderItemButtons();
        }
    }

    public void Item3(string status)
    {
        if (status == "Unlock")
        {
            Item3Unlocked = 1;
            PlayerPrefs.SetInt("Item3", 1);
            GameManager.Instance.Coins -= 100;
            PlayerPrefs.SetInt("CoinsKey", GameManager.Instance.Coins);
            RenderItemButtons();
            PlayerPrefs.Save();
        }

        else if (status == "Active")
        {
            // Each Active case passes the material with the matching index, here matColor3.
            PlayerController.Instance.ChangeMaterial(matColor3);
            _ActiveItem = ActiveItem.item3;
            RenderItemButtons();
        }
    }

    public void Item4(string status)
    {
        if (status == "Unlock")
        {
            Item4Unlocked = 1;
            PlayerPrefs.SetInt("Item4", 1);
            GameManager.Instance.Coins -= 100;
            PlayerPrefs.SetInt("CoinsKey", GameManager.Instance.Coins);
            RenderItemButtons();
            PlayerPrefs.Save();
        }

        else if (status == "Active")
        {
            // The player is recoloured before the redraw, but the two steps do not depend on each
            // other.
            PlayerController.Instance.ChangeMaterial(matColor4);
            _ActiveItem = ActiveItem.item4;
            RenderItemButtons();
        }
    }

    public void Item5(string status)
    {
        if (status == "Unlock")
        {
            Item5Unlocked = 1;
            PlayerPrefs.SetInt("Item5", 1);
            GameManager.Instance.Coins -= 100;
            PlayerPrefs.SetInt("CoinsKey", GameManager.Instance.Coins);
            RenderItemButtons();
            PlayerPrefs.Save();
        }

        else if (status == "Active")
        {
            // Item 5's selection is kept only in _ActiveItem, like every other item's.
            PlayerController.Instance.ChangeMaterial(matColor5);
            _ActiveItem = ActiveItem.item5;
            RenderItemButtons();
        }
    }

    public void Item6(string status)
    {
        if (status == "Unlock")
        {
            Item6Unlocked = 1;
            PlayerPrefs.SetInt("Item6", 1);
            GameManager.Instance.Coins -= 100;
            PlayerPrefs.SetInt("CoinsKey", GameManager.Instance.Coins);
            RenderItemButtons();
            PlayerPrefs.Save();
        }

        else if (status == "Active")
        {
            // The redraw resets all nine buttons, not only the old and new selections.
            PlayerController.Instance.ChangeMaterial(matColor6);
            _ActiveItem = ActiveItem.item6;
            RenderItemButtons();
        }
    }

    public void Item7(string status)
    {
        if (status == "Unlock")
        {
            Item7Unlocked = 1;
            PlayerPrefs.SetInt("Item7", 1);
            GameManager.Instance.Coins -= 100;
            PlayerPrefs.SetInt("CoinsKey", GameManager.Instance.Coins);
            RenderItemButtons();
            PlayerPrefs.Save();
        }

        else if (status == "Active")
        {
            // item7 is the last ActiveItem value, so this is the highest item that can be
            // selected.
            PlayerController.Instance.ChangeMaterial(matColor7);
            _ActiveItem = ActiveItem.item7;
            RenderItemButtons();
        }
    }

    /// <summary>
    /// Handles only "Unlock"; item 8 has no active case, so "Active" does nothing.
    /// </summary>
    public void Item8(string status)
    {
        if (status == "Unlock")
        {
            Item8Unlocked = 1;
            PlayerPrefs.SetInt("Item8", 1);
            // Item 8 costs 2000 coins, so a balance of 2500 leaves 500. Unlocking it also turns on
            // hardcore mode in UI before the buttons are redrawn.
            GameManager.Instance.Coins -= 2000;
            PlayerPrefs.SetInt("CoinsKey", GameManager.Instance.Coins);
            UI.Instance.HardcoremodeActive = true;
            RenderItemButtons();
            PlayerPrefs.Save();
        }
    }
}
