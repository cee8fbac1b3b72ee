/*
 * Builds a kitchen of five dish tools, a shared popup and two button grids, then plays each dish
 * station through its popup to the plate and napkin pick and checks that the dish was served.
 * Kitchen must run first, because it fills the fields every helper reads. Station wires a dish
 * script and a close button inside the popup by reflection, and Machine copies the station's field
 * values onto the part the player works inside the popup. OpenPopup checks the snap-back and then
 * opens the popup, Serve picks and closes, and AssertServed checks the end state. The last facts
 * cover the grid tabs and the dress-up items.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Dress-up, the dishes from four finished dishes, and the plates and napkins.</summary>
public class FoodTests : GameTest
{
    CharactersMoveScript serving;
    List<GameObject> tools;
    GameObject platesgrid, tissuegrid, popup;

    /// <summary>The kitchen: five dish items, the dish popup, the plate and napkin grids, the guests.</summary>
    void Kitchen()
    {
        // Starting at 4 means one served dish brings nextcount to 5, the value AssertServed
        // expects.
        nextgenralscript.nextcount = 4;
        star = Star();
        serving = Serving();
        Make("grid");
        tools = Many("1", "2", "3", "4", "5");
        popup = Inactive("popup");
        // Both grids start inactive; Serve expects them shown once the dish is done.
        platesgrid = Grid<PlatesScript>("plates", "p");
        tissuegrid = Grid<TissueScript>("tissues", "t");
    }

    static List<Sprite> Sprites(string prefix)
    {
        var sprites = new List<Sprite>();
        // Sprites are named prefix0 to prefix4, so button p2 sets plate1 and t3 sets tissue2.
        for (int i = 0; i < 5; i++) sprites.Add(EngineHost.BlankSprite(prefix + i));
        return sprites;
    }

    static GameObject Grid<T>(string name, string prefix) where T : Component
    {
        var grid = Inactive(name);
        for (int i = 1; i <= 5; i++)
        {
            var button = Child(grid, prefix + i, typeof(T)).GetComponent<T>();
            // Each button gets its own list of five blank sprites, indexed from 0 while the
            // buttons are numbered from 1.
            if (button is PlatesScript plates) plates.listofplates = Sprites("plate");
            else (button as TissueScript).listoftissue = Sprites("tissue");
        }
        return grid;
    }

    /// <summary>Picks a plate and a napkin, then presses the popup's close button.</summary>
    void Serve(GameObject close, string plate = "p2", string tissue = "t3")
    {
        Assert.True(platesgrid.activeSelf && tissuegrid.activeSelf);
        Press(Find(plate));
        Press(Find(tissue));
        Press(close);
        Assert.False(popup.activeSelf);
        Assert.False(platesgrid.activeSelf);
    }

    void AssertServed(GameObject item, string dish)
    {
        // A served dish tool stays locked without its drag component. The star shows, serving is
        // enabled, and grid can no longer be found.
        Assert.False(Unlocked(item));
        Assert.Null(item.GetComponent<dragscriptgenaric>());
        Assert.Equal("plate1", Find(dish + "plate").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("tissue2", Find(dish + "tissue").GetComponent<SpriteRenderer>().sprite.name);
        AssertStar(star);
        Assert.Equal(5, nextgenralscript.nextcount);
        Assert.True(serving.enabled);
        Assert.Null(Find("grid"));
    }

    /// <summary>Drags the dish item to its point, after a release short of it snaps it back.</summary>
    void OpenPopup(GameObject item, GameObject point, float homeX, float homeY)
    {
        // First, a release after a drag to (3, 3) returns the item to its home and hides the
        // point. Then touching the point opens the popup and locks every tool.
        Press(item);
        Assert.True(point.activeSelf);
        DragTo(3, 3);
        Release();
        AssertAt(homeX, homeY, Local(item));
        Assert.False(point.activeSelf);
        Press(item);
        Touch(item, point);
        Release();
        Assert.True(popup.activeSelf);
        Assert.True(tools.TrueForAll(t => !Unlocked(t)));
    }

    T Station<T>(GameObject item, GameObject point) where T : MonoBehaviour
    {
        item.AddComponent<dragscriptgenaric>();
        var station = item.AddComponent<T>();
        // The five public fields are set by name on both the station and a close child of the
        // popup. A T lacking any of them makes GetField return null and throw.
        var fields = new Dictionary<string, GameObject> { { "popup", popup }, { "point", point }, { "platesgrid", platesgrid }, { "tissuegrid", tissuegrid }, { "StarParticle", star } };
        foreach (var script in new[] { station, Child(popup, "close", typeof(T)).GetComponent<T>() })
            foreach (var field in fields) typeof(T).GetField(field.Key).SetValue(script, field.Value);
        // The point is hidden here so that the first press in OpenPopup can be seen to show it.
        point.SetActive(false);
        return station;
    }

    T Machine<T>(string name, T station) where T : MonoBehaviour
    {
        // Instance fields are copied from the station, so done objects set on it beforehand reach
        // the machine too. Static fields are skipped.
        var machine = Child(popup, name, typeof(T)).GetComponent<T>();
        foreach (var field in typeof(T).GetFields())
            if (!field.IsStatic) field.SetValue(machine, field.GetValue(station));
        return machine;
    }

    /// <summary>The burger station, opened and stacked up to its serving grids.</summary>
    BurgerScript StackedBurger()
    {
        var point = Make("burgerpoint");
        var burger = Station<BurgerScript>(tools[1], point);
        burger.burgerdone = Inactive("burgerdone");
        Many("i4", "bd1", "bd2", "bd3", "bd4", "bd5", "burgertissue", "burgerplate", "bi1", "bi5");
        var layers = Many("bi2", "bi3", "bi4");
        var bun = Machine("bun", burger);

        OpenPopup(tools[1], point, -0.01f, 1.44f);
        // The bun is placed at (1, 1) before the three layers are touched, and the top layer ends
        // there.
        bun.transform.position = new Vector2(1, 1);
        foreach (var layer in layers) Touch(bun.gameObject, layer);
        return burger;
    }

    [Fact]
    public void JuicePressesThreeFruitsAndIsServed()
    {
        Kitchen();
        var point = Make("juicepoint");
        var juice = Station<JuiceScript>(tools[0], point);
        juice.juicedone = Inactive("juicedone");
        Many("i1", "big-glass", "juicetissue", "juiceplate", "juicedrop", "mach1", "mach2", "glass", "j1", "j2", "j3", "j4", "j5");
        var press = Machine("press", juice);
        var fruits = Many("f-1", "f-2", "f-3");

        OpenPopup(tools[0], point, 0, 3.2f);
        for (int k = 0; k < 3; k++)
        {
            // Pressing fruit k locks it and sets its order to 12. At 1.1 s juicedrop and j(2k+1)
            // show, which gives j1, j3 and j5 for the three fruits.
            Touch(press.gameObject, fruits[k]);
            Assert.False(Unlocked(fruits[k]));
            Assert.Equal(12, fruits[k].GetComponent<SpriteRenderer>().sortingOrder);
            EngineHost.Run(1.1f);
            Assert.Equal(1f, Alpha(Find("juicedrop")));
            Assert.Equal(1f, Alpha(Find("j" + (2 * k + 1))));
            EngineHost.Run(1);
        }
        // After the third fruit, j1 and mach1 are hidden and juicedone is shown.
        Assert.Equal(0f, Alpha(Find("j1")));
        Assert.Equal(0f, Alpha(Find("mach1")));
        Assert.True(juice.juicedone.activeSelf);
        Serve(Find("close"));

        AssertServed(tools[0], "juice");
        // Serving moves juicedone to local (1.09, 1.72), puts big-glass at order 5 and removes the
        // point's BoxCollider2D.
        AssertAt(1.09f, 1.72f, Local(juice.juicedone));
        Assert.Equal(5, Find("big-glass").GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Null(point.GetComponent<BoxCollider2D>());
    }

    [Fact]
    public void PizzaTakesThreeToppingsAndIsServedOnlyWithPlateAndNapkin()
    {
        Kitchen();
        // Starting at 3 lets the served burger and pizza count up to 4 and then 5.
        nextgenralscript.nextcount = 3;
        var point = Make("pizzapoint");
        var pizza = Station<PizzaScript>(tools[2], point);
        pizza.pizzadone = Inactive("pizzadone");
        Many("i2", "pitem1", "pitem2", "pitem3", "pitem4bread", "pizzaplate", "pizzatissue", "pi1", "pi2", "pi3");
        var bread = Machine("pizzabread", pizza);

        OpenPopup(tools[2], point, -0.03f, -0.23f);
        foreach (var topping in new[] { "pi1", "pi2", "pi3" }) Touch(bread.gameObject, Find(topping));
        Assert.True(pizza.pizzadone.activeSelf);
        Assert.Equal(0f, Alpha(bread.gameObject));
        // Closing without a plate and napkin leaves nextcount at 3 and puts pizzadone at local
        // (0.09, -4.22).
        Press(Find("close"));
        Assert.Equal(3, nextgenralscript.nextcount);
        AssertAt(0.09f, -4.22f, Local(pizza.pizzadone));

        // The burger, with a popup of its own, uses the grids before the pizza is opened again.
        popup = Inactive("burgerpopup");
        StackedBurger();
        // The burger is served with p4 and t5, which brings nextcount to 4.
        Serve(Find("close"), "p4", "t5");
        Assert.Equal(4, nextgenralscript.nextcount);

        // Touching the point again brings pizzadone to local (-0.92, -2.96) at order 15. Serving
        // then drops it to order 5 and clears both grid flags.
        Press(tools[2]);
        Touch(tools[2], point);
        AssertAt(-0.92f, -2.96f, Local(pizza.pizzadone));
        Assert.Equal(15, pizza.pizzadone.GetComponent<SpriteRenderer>().sortingOrder);
        Serve(Find("close"), "p2", "t3");

        AssertServed(tools[2], "pizza");
        Assert.Equal(5, pizza.pizzadone.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.False(PlatesScript.flagplate || TissueScript.flagtissue);
    }

    [Fact]
    public void BurgerStacksThreeLayersAndIsServed()
    {
        Kitchen();
        var burger = StackedBurger();
        // The top layer bi4 rests at the bun's (1, 1) and bi1 hides. Serving then puts burgerdone
        // at local (-0.45, -1.43), bd5 at order 8 and burgercount at 0.
        AssertAt(1, 1, Find("bi4").transform.position);
        Assert.Equal(0f, Alpha(Find("bi1")));
        Assert.True(burger.burgerdone.activeSelf);
        Serve(Find("close"));

        AssertServed(tools[1], "burger");
        AssertAt(-0.45f, -1.43f, Local(burger.burgerdone));
        Assert.Equal(8, Find("bd5").GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(0, BurgerScript.burgercount);
    }

    [Fact]
    public void CreamJuiceIsPouredFromACupAndServed()
    {
        Kitchen();
        var point = Make("creampoint");
        var cream = Station<CreamJuiceScript>(tools[3], point);
        cream.creamjuicedone = Inactive("creamjuicedone");
        Many("i3", "cj1", "cj2", "cj3", "creamjuicetissue", "creamjuiceplate", "machine", "glass-1", "glass-2");
        var grid = Child(popup, "creamgrid");
        var cups = new List<GameObject> { Child(grid, "c-1"), Child(grid, "c-2"), Child(grid, "c-3") };
        var machine = Machine("holder", cream);

        OpenPopup(tools[3], point, 0, -1.94f);
        // Touching cup c-2 hides it and locks all three cups. platesgrid is still hidden at 3.9 s;
        // by 4.1 s creamgrid is hidden and creamjuicedone shows.
        Touch(machine.gameObject, cups[1]);
        Assert.True(cups.TrueForAll(c => !Unlocked(c)));
        Assert.Equal(0f, Alpha(cups[1]));
        EngineHost.Run(3.9f);
        Assert.False(platesgrid.activeSelf);
        EngineHost.Run(0.2f);
        Assert.False(grid.activeSelf);
        Assert.True(cream.creamjuicedone.activeSelf);
        Serve(Find("close"));

        AssertServed(tools[3], "creamjuice");
        AssertAt(2.34f, 1.86f, Local(cream.creamjuicedone));
    }

    [Fact]
    public void DonutIsCutBakedAndServed()
    {
        Kitchen();
        var point = Make("donutpoint");
        var donut = Station<DonutScript>(tools[4], point);
        Many("donutdone", "i5", "donut-cutter", "donut-bread", "oven", "donut2", "finaldonut", "platedonut", "donuttissue", "donutplate");
        var dough = Machine("donut", donut);
        // The dough can be dragged but stays locked until the cutter has run.
        dough.gameObject.AddComponent<dragscriptgenaric>();
        Lock(dough.gameObject);

        OpenPopup(tools[4], point, 0, -3.65f);
        // donutdone is at local (-0.61, -2.25) when the popup opens and at (2.35, -4.59) once the
        // dish is served, with donuttissue at order 6.
        AssertAt(-0.61f, -2.25f, Local(Find("donutdone")));
        // Timeline from opening: at 1.1 s the cutter animates, and at 3.1 s the dough unlocks and
        // the oven shows. Dropped on the oven, the dough sits at local (-0.18, 0.41) with the oven
        // playing. finaldonut shows 2.1 s later and platedonut 1 s after that.
        EngineHost.Run(1.1f);
        Assert.True(Animating(Find("donut-cutter")));
        EngineHost.Run(2);
        Assert.True(Unlocked(dough.gameObject));
        Assert.Equal(1f, Alpha(Find("oven")));
        Press(dough.gameObject);
        Touch(dough.gameObject, Find("oven"));
        Release();
        AssertAt(-0.18f, 0.41f, Local(dough.gameObject));
        Assert.True(Playing(Find("oven")));
        EngineHost.Run(2.1f);
        Assert.Equal(1f, Alpha(Find("finaldonut")));
        EngineHost.Run(1);
        Assert.Equal(1f, Alpha(Find("platedonut")));
        Serve(Find("close"));

        AssertServed(tools[4], "donut");
        AssertAt(2.35f, -4.59f, Local(Find("donutdone")));
        Assert.Equal(6, Find("donuttissue").GetComponent<SpriteRenderer>().sortingOrder);
    }

    [Fact]
    public void PlateAndNapkinButtonsDressTheChosenDish()
    {
        Kitchen();
        var dishes = new[] { "juice", "burger", "pizza", "creamjuice", "donut" };
        // Each dish's plate and napkin start hidden so that the presses can be seen to show them.
        foreach (var dish in dishes) Many(dish + "plate", dish + "tissue").ForEach(Hide);
        platesgrid.SetActive(true);
        tissuegrid.SetActive(true);

        // b9 matches no dish, so the first presses set neither flag.
        PlatesScript.value = TissueScript.tissuevalue = "b9";
        Press(Find("p1"));
        Press(Find("t1"));
        Assert.False(PlatesScript.flagplate || TissueScript.flagtissue);
        for (int d = 0; d < 5; d++)
        {
            // Value b(d+1) selects dish d: b1 juice, b2 burger, b3 pizza, b4 creamjuice, b5 donut.
            // Button p(i+1) or t(i+1) sets sprite index i and shows the item, so the alpha product
            // is 1.
            PlatesScript.value = TissueScript.tissuevalue = "b" + (d + 1);
            for (int i = 0; i < 5; i++)
            {
                Press(Find("p" + (i + 1)));
                Press(Find("t" + (i + 1)));
                var plate = Find(dishes[d] + "plate").GetComponent<SpriteRenderer>();
                var tissue = Find(dishes[d] + "tissue").GetComponent<SpriteRenderer>();
                Assert.Equal("plate" + i, plate.sprite.name);
                Assert.Equal("tissue" + i, tissue.sprite.name);
                Assert.Equal(1f, plate.color.a * tissue.color.a);
            }
        }
        // By the end both flags are set, and the last two buttons pressed are playing their sound.
        Assert.True(PlatesScript.flagplate && TissueScript.flagtissue);
        Assert.True(Playing(Find("p5")) && Playing(Find("t5")));
    }

    [Fact]
    public void GridTabShowsItsGridAndHidesTheOthers()
    {
        var tabs = Make("tabs", typeof(GridButtonScript)).GetComponent<GridButtonScript>();
        tabs.itemList = Many("g1", "g2", "g3", "g4", "g5");
        var buttons = new List<Button>();
        foreach (var name in new[] { "1", "2", "3", "4", "5", "6" })
        {
            var button = Make<Button>(name);
            button.onClick.AddListener(tabs.ButtonClick);
            buttons.Add(button);
        }

        // Button 3 shows only g3 and plays the tabs' sound. Button 6 has no grid and leaves g3
        // shown. Button 5 then shows only g5.
        EngineHost.Click(buttons[2]);
        Assert.True(Playing(tabs.gameObject));
        for (int i = 0; i < 5; i++) Assert.Equal(i == 2, tabs.itemList[i].activeSelf);
        EngineHost.Click(buttons[5]);
        Assert.True(tabs.itemList[2].activeSelf);
        EngineHost.Click(buttons[4]);
        for (int i = 0; i < 5; i++) Assert.Equal(i == 4, tabs.itemList[i].activeSelf);
    }

    [Fact]
    public void PickedItemsGoOntoTheBodyWithStars()
    {
        var body = Make("body");
        body.transform.position = new Vector2(1, 2);
        var items = Make<GridItemsScript>("items");
        items.StarParticle = Star();
        var picks = new System.Action<Sprite>[] { items.HandleDressScroll, items.HandleBagScroll, items.HandleBraslateScroll, items.HandleNecklaceScroll, items.HandleShoesScroll };
        var slots = new[] { "dress", "bag", "braslate", "necklace", "shoes" };

        for (int i = 0; i < 5; i++)
        {
            var slot = Child(body, slots[i]);
            // Slot i sits at local (0, i) under a body at (1, 2), so its star spawns at (1, 2 +
            // i).
            slot.transform.localPosition = new Vector2(0, i);
            // The slots after the dress start hidden; each pick sets the slot's sprite and shows
            // it.
            if (i > 0) Hide(slot);
            picks[i](EngineHost.BlankSprite(slots[i] + "1"));

            Assert.Equal(slots[i] + "1", slot.GetComponent<SpriteRenderer>().sprite.name);
            Assert.Equal(1f, Alpha(slot));
            var spawned = Find("star(Clone)");
            AssertAt(1, 2 + i, spawned.transform.position);
            // The spawned star is renamed so that the next Find returns the new clone and not this
            // one.
            spawned.name = "shown";
        }
        Assert.True(Playing(items.gameObject) && Playing(items.StarParticle));
    }
}
