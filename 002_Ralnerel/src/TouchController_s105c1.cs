/*
 * Handles taps on five eggs named guide_egg_001 to guide_egg_005. Each egg counts only once, and
 * no tap counts while isLock is set. A new egg plays a sound and shows its enable effect.
 * afterAction then shows a number and a dialog, chosen by how many eggs have been picked so far,
 * not by which egg was picked. A guide hand shows between picks. After the fifth pick, the
 * completion dialog appears.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

    public class TouchController_s105c1 : myTouchController
    {
        public GameObject[] Eff_EggEnables;
        public GameObject[] Eff_Numbers;
        public GameObject[] Dialog_Numbers;
        public GameObject GuideHand;

        public AudioSource snd_preTouch;
        public AudioSource snd_touch;

        private bool[] isTouched;
        private bool isLock;
        public GameObject Dialog_complete;
        private int eggSelectCount = 0;

        // Use this for initialization
        void Start()
        {
            // isTouched[k] belongs to the egg whose name ends in k+1, so slots 0–4 match eggs
            // 001–005.
            isTouched = new bool[5];
            for (int i=0; i<5; i++)
            {
                isTouched[i] = false;
            }
            isLock = false;
            StartCoroutine(startEffHand(0.5f));
        }

        IEnumerator startEffHand(float delayTime)
        {
                yield return new WaitForSeconds(delayTime);
                GuideHand.SetActive(true);
        }

        public override void touchRelease(GameObject touchTarget)
        {
            if (touchTarget != null && !isLock)
            {
                // 터치 이후 effector가 작동하는 코드
                if (GuideHand.activeSelf)
                {
                    GuideHand.SetActive(false);
                }

                // Names outside the five egg names match no case and are ignored, though the guide
                // hand has already been hidden.
                switch (touchTarget.name)
                {
                    case "guide_egg_001":
                        if(!isTouched[0])
                        eggActivator(1);
                        break;

                    case "guide_egg_002":
                        if (!isTouched[1])
                        eggActivator(2);
                        break;

                    case "guide_egg_003":
                        if (!isTouched[2])
                        eggActivator(3);
                        break;

                    case "guide_egg_004":
                        if (!isTouched[3])
                        eggActivator(4);
                        break;

                    case "guide_egg_005":
                        if (!isTouched[4])
                        eggActivator(5);
                        break;
                }
            }

        }

        void eggActivator(int index)
        {
            isTouched[index-1] = true;
            eggSelectCount = eggSelectCount + 1;
            snd_preTouch.Play();
            Eff_EggEnables[index-1].SetActive(true);
            // The number follows the pick order: the third egg picked shows Eff_Numbers[2],
            // whichever egg it is.
            StartCoroutine(afterAction(Eff_Numbers[eggSelectCount-1]));
        }

        IEnumerator afterAction(GameObject number)
        {
            // The lock covers the whole 2.8 s sequence, so a second egg can't start an overlapping
            // one.
            isLock = true;

            yield return new WaitForSeconds(0.5f);
            snd_touch.Play();
            //생겨나는 숫자
            Eff_Numbers[eggSelectCount-1].SetActive(true);

            yield return new WaitForSeconds(0.8f);
            Dialog_Numbers[eggSelectCount - 1].SetActive(true);

            yield return new WaitForSeconds(1.5f);
            // Only the number effect is hidden; the dialog for that pick stays active.
            number.SetActive(false);

            isLock = false;

            // Touch unlocks before the final 0.5 s wait, though all five eggs are already marked
            // as touched.
            if(eggSelectCount >=5)
            {
                yield return new WaitForSeconds(0.5f);
                Dialog_complete.SetActive(true);
            }else{
                GuideHand.SetActive(true);
            }
        }
    }
