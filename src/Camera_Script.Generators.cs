/*
 * Runs two Unity coroutines as explicit state machines built on Boo.Lang generator types. The
 * in-app purchase check hides the purchase UI and shows the banner. It then starts checkInternet
 * and waits on it, and afterwards either initializes purchasing or shows the no-internet text.
 * showScene wraps loadRegionAfterPause and passes on each value it yields as a YieldInstruction.
 * Each generator gives its Camera_Script and arguments to a new enumerator, so every enumeration
 * starts from its own state.
 */
using UnityEngine;
public partial class Camera_Script : MonoBehaviour
{
    [System.Serializable]
    internal sealed class CheckInternetGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal Camera_Script self;

        public CheckInternetGenerator(Camera_Script self_)
        {
            self = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new Camera_Script.CheckInternetGenerator.CheckInternetEnumerator(self);
        }

        [System.Serializable]
        internal sealed class CheckInternetEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal Camera_Script self;

            public CheckInternetEnumerator(Camera_Script self_)
            {
                self = self_;
            }

            /// <summary>
            /// The state starts at 0, which matches no case, so the first call falls through to the
            /// UI reset below; the next call runs case 2, and state 1 means the work is finished.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // This runs only after the checkInternet coroutine yielded below has
                        // completed, because Unity resumes an outer coroutine only when a yielded
                        // Coroutine ends; the static flag is read at that point.
                        if (Camera_Script.internetConnection)
                        {
                            UnityEngine.Debug.Log("Internet OK");
                            self.InApp_Script.InitializePurchasing();
                        }
                        else
                        {
                            self.inAppNoInternetText.SetActive(true);
                            UnityEngine.Debug.Log("NO Internet");
                        }

                        YieldDefault(1);
                        return false;
                }

                // The six purchase-screen objects are hidden before the check, so only the text
                // chosen in case 2 is visible afterwards.
                self.inAppWaitingRawImage.SetActive(false);
                self.inAppNoInternetText.SetActive(false);
                self.inAppUnlockAllButton.SetActive(false);
                self.inAppRestoreButton.SetActive(false);
                self.inAppErrorText.SetActive(false);
                self.inAppErrorInAppDisabledText.SetActive(false);
                self.showInAppBanner();
                // Yield stores state 2 together with the started Coroutine, so Unity waits for
                // checkInternet before calling MoveNext again.
                return Yield(2, self.StartCoroutine_Auto(self.checkInternet()));
            }
        }
    }

    /// <summary>
    /// The caller should hand the returned enumerator to StartCoroutine, which steps it once per
    /// resume.
    /// </summary>
    public virtual System.Collections.IEnumerator showScene(string sceneName)
    {
        return new ShowSceneGenerator(sceneName, this).GetEnumerator();
    }

    [System.Serializable]
    internal sealed partial class ShowSceneGenerator : Boo.Lang.GenericGenerator<UnityEngine.YieldInstruction>
    {
        internal string sceneName;
        internal Camera_Script self;

        public ShowSceneGenerator(string sceneName, Camera_Script self_)
        {
            this.sceneName = sceneName;
            self = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.YieldInstruction> GetEnumerator()
        {
            return new Camera_Script.ShowSceneGenerator.ShowSceneEnumerator(sceneName, self);
        }

        [System.Serializable]
        internal sealed partial class ShowSceneEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.YieldInstruction>, System.Collections.IEnumerator
        {
            internal int bu;
            internal string bv;
            internal string bw;
            internal UnityEngine.Material bx;
            internal string bz;
            internal string ca;
            internal UnityEngine.Material cb;
            internal System.Collections.ArrayList cc;
            internal int cd;
            internal int ce;
            internal string cf;
            internal int cg;
            internal System.Collections.IEnumerator ch;
            internal System.Collections.ArrayList ci;
            internal UnityEngine.Component[] cj;
            internal UnityEngine.UI.Text ck;
            internal int cl;
            internal int cm;
            internal UnityEngine.Component[] cn;
            internal int co;
            internal string sceneName;
            internal Camera_Script self;

            public ShowSceneEnumerator(string sceneName, Camera_Script self_)
            {
                this.sceneName = sceneName;
                self = self_;
            }

            internal System.Collections.IEnumerator body;

            // Hands on to loadRegionAfterPause, the coroutine this generator was compiled from.
            public override bool MoveNext()
            {
                // The wrapped coroutine is created on the first MoveNext, so nothing in
                // loadRegionAfterPause runs until Unity first steps this enumerator.
                if (body == null)
                    body = self.loadRegionAfterPause(sceneName);
                // The && stops the run as soon as body is exhausted; any yielded value that is not
                // a YieldInstruction becomes null, which Unity treats as waiting one frame.
                return body.MoveNext() && Yield(1, body.Current as UnityEngine.YieldInstruction);
            }
        }
    }
}
