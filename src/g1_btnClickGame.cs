/*
 * Runs a three-counter puzzle in which each counter shows as the number of leading active children
 * under root1, root2 or root3. Buttons add to or take from the counters, changeValue redraws all
 * three, and onOpen is called when they reach 4, 2 and 4 and GetCanOp allows it. The counters
 * return to 2, 5 and 4 on first start, on every later enable and on the restart button.
 */
using UnityEngine;

public class g1_btnClickGame : baseGuizi {
    private Transform btn1;
    private Transform btn2;
    private Transform btn3;
    private Transform root1;
    private Transform root2;
    private Transform root3;
    private Transform reStartBtn;
    private bool isInit;
    private int start1;
    private int start2;
    private int start3;
    // Use this for initialization
    void Start () {
        btn1 = transform.Find("btn1");
        btn2 = transform.Find("btn2");
        btn3 = transform.Find("btn3");
        root1 = transform.Find("root1");
        root2 = transform.Find("root2");
        root3 = transform.Find("root3");
        reStartBtn = transform.Find("reStart");
        NewEventInterface.AddOnEvent(btn1, Click);
        NewEventInterface.AddOnEvent(btn2, Click);
        NewEventInterface.AddOnEvent(btn3, Click);
        NewEventInterface.AddOnEvent(reStartBtn, Click);
        init();
        isInit = true;
    }
    private void OnEnable()
    {
        base.OnEnable();
        // On the first enable this runs before Start has found the roots, so the first init is
        // left to Start.
        if (!isInit)
        {
            return;
        }
        init();
    }

    private void init()
    {
        start1 = 2;
        start2 = 5;
        start3 = 4;
        changeValue();
    }

    /// <summary>
    /// Hides every child, then shows the first startN of each root. Each root needs at least six
    /// children, because a counter can reach 6.
    /// </summary>
    private void changeValue()
    {
        for (int i = 0; i < root1.childCount; i++)
        {
            root1.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < root2.childCount; i++)
        {
            root2.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < root3.childCount; i++)
        {
            root3.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < start1; i++)
        {
            root1.GetChild(i).gameObject.SetActive(true);
        }
        for (int i = 0; i < start2; i++)
        {
            root2.GetChild(i).gameObject.SetActive(true);
        }
        for (int i = 0; i < start3; i++)
        {
            root3.GetChild(i).gameObject.SetActive(true);
        }

    }

    private void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr ==btn1)
        {
            // Each step is clamped on its own, so btn1 with a first counter of 5 gives 6, not 8.
            addNumb(1);
            addNumb(1);
            addNumb(1);
            deleNumb(2);
            deleNumb(2);

        }
        else if (tr == btn2)
        {
            deleNumb(3);
            deleNumb(1);
            deleNumb(1);
        }
        else if (tr == btn3)
        {
            addNumb(3);
            addNumb(3);
            addNumb(2);
        }
        else if (tr == reStartBtn)
        {
            
                start1 = 2;
                start2 = 5;
                start3 = 4;
            
        }
        changeValue();
        // For example, from the start, btn1, btn2, btn1, btn2, btn3 goes (5,3,4), (3,3,3),
        // (6,1,3), (4,1,2), (4,2,4) and meets the target. The restart button also reaches this
        // check, but its values never match.
        if (start1 == 4 && start2 == 2 && start3 == 4)
        {
           
            if (GetCanOp())
            {
                onOpen();
            }

        }
    }

    private void addNumb(int numbIndex)
    {
        switch (numbIndex)
        {
            // Counters stay within 0 to 6; an add at 6 or a removal at 0 is dropped.
            case 1:
                if (start1 < 6)
                {
                    start1++;
                }
                break;
            case 2:
                if (start2 < 6)
                {
                    start2++;
                }
                break;
            case 3:
                if (start3<6)
                {
                    start3++;
                }
                break;
        }
    }

    private void deleNumb(int numbIndex)
    {
        switch (numbIndex)
        {
            case 1:
                if (start1 > 0)
                {
                    start1--;
                }
                break;
            case 2:
                if (start2 > 0)
                {
                    start2--;
                }
                break;
            case 3:
                if (start3 > 0)
                {
                    start3--;
                }
                break;
        }
    }

}
