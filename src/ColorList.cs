/*
 * Builds a fixed palette of 24 entries, each an ArrayList of three integers, and exposes it
 * through a static instance whose list maps keys 0 to 23 to those entries. Awake runs initColor
 * and then initList. That order matters, because initList reads the colorN fields and would store
 * nulls if they were not filled yet. Until Awake runs, both instance and list are null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ColorList : MonoBehaviour
{
    /// <summary>
    /// Keyed 0 to 23. The values are boxed ints, so readers must cast each element; for example,
    /// (int)list[0][1] gives 141.
    /// </summary>
    public Dictionary<int, ArrayList> list;
    /// <summary>
    /// Set in Awake with no check, so if several ColorList objects exist, the one whose Awake ran
    /// last is kept.
    /// </summary>
    public static ColorList instance;
    /// <summary>
    /// Each colorN field holds one palette entry and is used only by initColor and initList.
    /// </summary>
    ArrayList color1;
    ArrayList color2;
    ArrayList color3;
    ArrayList color4;
    ArrayList color5;
    ArrayList color6;
    ArrayList color7;
    ArrayList color8;
    ArrayList color9;
    ArrayList color10;
    ArrayList color11;
    ArrayList color12;
    ArrayList color13;
    ArrayList color14;
    ArrayList color15;
    ArrayList color16;
    ArrayList color17;
    ArrayList color18;
    ArrayList color19;
    ArrayList color20;
    ArrayList color21;
    ArrayList color22;
    ArrayList color23;
    ArrayList color24;

    private void Awake()
    {
        instance = this;
        initColor();
        list = initList();
    }
    /// <summary>
    /// Every list is created before it is filled, and each gets exactly three Add calls. Each entry
    /// therefore has Count 3, with indexes 0, 1 and 2 in the order added.
    /// </summary>
    private void initColor()
    {
        color1 = new ArrayList();
        color2 = new ArrayList();
        color3 = new ArrayList();
        color4 = new ArrayList();
        color5 = new ArrayList();
        color6 = new ArrayList();
        color7 = new ArrayList();
        color8 = new ArrayList();
        color9 = new ArrayList();
        color10 = new ArrayList();
        color11 = new ArrayList();
        color12 = new ArrayList();
        color13 = new ArrayList();
        color14 = new ArrayList();
        color15 = new ArrayList();
        color16 = new ArrayList();
        color17 = new ArrayList();
        color18 = new ArrayList();
        color19 = new ArrayList();
        color20 = new ArrayList();
        color21 = new ArrayList();
        color22 = new ArrayList();
        color23 = new ArrayList();
        color24 = new ArrayList();

        color1.Add(255);
        color1.Add(141);
        color1.Add(149);


        color2.Add(255);
        color2.Add(175);
        color2.Add(104);

        color3.Add(255);
        color3.Add(244);
        color3.Add(71);

        color4.Add(240);
        color4.Add(222);
        color4.Add(180);

        color5.Add(236);
        color5.Add(240);
        color5.Add(241);

        color6.Add(92);
        color6.Add(253);
        color6.Add(221);

        color7.Add(120);
        color7.Add(251);
        color7.Add(176);

        color8.Add(116);
        color8.Add(199);
        color8.Add(255);

        color9.Add(143);
        color9.Add(220);
        color9.Add(246);

        color10.Add(207);
        color10.Add(134);
        color10.Add(237);

        color11.Add(255);
        color11.Add(135);
        color11.Add(123);

        color12.Add(155);
        color12.Add(130);
        color12.Add(246);

        color13.Add(143);
        color13.Add(233);
        color13.Add(171);

        color14.Add(149);
        color14.Add(165);
        color14.Add(166);

        color15.Add(144);
        color15.Add(149);
        color15.Add(250);

        color16.Add(184);
        color16.Add(201);
        color16.Add(241);

        color17.Add(203);
        color17.Add(171);
        color17.Add(147);

        color18.Add(228);
        color18.Add(160);
        color18.Add(155);

        color19.Add(253);
        color19.Add(158);
        color19.Add(214);

        color20.Add(196);
        color20.Add(230);
        color20.Add(88);

        color21.Add(143);
        color21.Add(142);
        color21.Add(147);

        color22.Add(151);
        color22.Add(251);
        color22.Add(129);

        color23.Add(79);
        color23.Add(214);
        color23.Add(241);

        color24.Add(116);
        color24.Add(113);
        color24.Add(242);
    }

    /// <summary>
    /// Keys do not follow the field numbers everywhere. Keys 6, 7 and 8 take color8, color9 and
    /// color10, while key 9 takes color7, so list[9] is 120, 251, 176 rather than color10's values.
    /// Dictionary.Add throws on a repeated key, so any new entry needs an unused key.
    /// </summary>
    private Dictionary<int, ArrayList> initList()
    {
        Dictionary<int, ArrayList> colorsByIndex = new Dictionary<int, ArrayList>();
        colorsByIndex.Add(0, color1);
        colorsByIndex.Add(1, color2);
        colorsByIndex.Add(2, color3);
        colorsByIndex.Add(3, color4);
        colorsByIndex.Add(4, color5);
        colorsByIndex.Add(5, color6);
        colorsByIndex.Add(6, color8);
        colorsByIndex.Add(7, color9);
        colorsByIndex.Add(8, color10);
        colorsByIndex.Add(9, color7);
        colorsByIndex.Add(10, color11);
        colorsByIndex.Add(11, color12);
        colorsByIndex.Add(12, color13);
        colorsByIndex.Add(13, color14);
        colorsByIndex.Add(14, color15);
        colorsByIndex.Add(15, color16);
        colorsByIndex.Add(16, color17);
        colorsByIndex.Add(17, color18);
        colorsByIndex.Add(18, color19);
        colorsByIndex.Add(19, color20);
        colorsByIndex.Add(20, color21);
        colorsByIndex.Add(21, color22);
        colorsByIndex.Add(22, color23);
        colorsByIndex.Add(23, color24);

        // The dictionary holds the same ArrayList objects as the colorN fields, so a change made
        // through list also shows in the matching field.
        return colorsByIndex;
    }

}
