/*
 * Moves the pivot object centerObj to a target point while the scene objects and camera keep their
 * world positions, then lets resetPosCenterObj carry them along as a group. The steps are
 * order-bound: unparent, move the pivot, reparent, then act through the pivot. The small nested
 * classes pair argument holders with the owning script, so an Invoke() later calls showHideGroup,
 * showHideGroupPins, FramePov or load_scene with the stored values. SelectedObjGenerator exposes
 * showDetailsPanel as an enumerable of WaitForSeconds.
 */
using UnityEngine;
using System.Collections;

public partial class Camera_Script : MonoBehaviour {
    public virtual void centerToRelativeCenterObj() {
        // Children are detached first because moving a parent drags its children; otherwise every
        // object would shift along with centerObj.
        this.unparentAllFromCenterObj();
        this.centerObj.transform.position = GameObject.Find("RelativeCenterObj").transform.position;
        // Reparenting after the move means any transform change resetPosCenterObj makes to
        // centerObj now carries the objects and camera with it.
        this.parentAllToCenterObj();
        this.parentCameraToCenterObj();
        // RelativeCenterObj rides on the pivot only during the reset and is detached again
        // afterwards, so it follows the same shift. Each GameObject.Find gives null when no active
        // object has that name, and the .transform access then throws.
        GameObject.Find("RelativeCenterObj").transform.parent = this.centerObj.transform;
        this.resetPosCenterObj();
        GameObject.Find("RelativeCenterObj").transform.parent = null;
        this.unparentCameraFromCenterObj();
    }

    public virtual void centerLastSoloSelectedObj() {
        this.unparentAllFromCenterObj();
        // Unlike the version above, the target is the stored itemSoloSelectedPos, and no extra
        // object is attached for the reset.
        this.centerObj.transform.position = this.itemSoloSelectedPos;
        this.parentAllToCenterObj();
        this.parentCameraToCenterObj();
        this.resetPosCenterObj();
        this.unparentCameraFromCenterObj();
    }

    public virtual void Main() {
        this.deviceMemoryLimit = 1600;
        this.zoomSpeedTouch = 5f;
    }

    [System.Serializable]
    internal class GroupClosure {
        internal string groupName;

        public GroupClosure() {
        }
    }

    [System.Serializable]
    internal class GroupPinsClosure {
        internal string groupName;

        public GroupPinsClosure() {
        }
    }

    [System.Serializable]
    internal class FramePovClosure {
        internal int povNumber;

        internal int povButtonNumber;

        public FramePovClosure() {
        }
    }

    [System.Serializable]
    internal class LoadSceneClosure {
        internal int sceneIndex;

        internal string sceneName;

        public LoadSceneClosure() {
        }
    }

    /// <summary>
    /// The closure is held by reference and groupName is read only when Invoke runs, so edits made
    /// to the closure after construction are what gets used, and several actions can share one
    /// closure.
    /// </summary>
    [System.Serializable]
    internal class ShowHideGroupAction {
        internal Camera_Script.GroupClosure closure;

        internal Camera_Script owner;

        public ShowHideGroupAction(Camera_Script.GroupClosure closure, Camera_Script owner) {
            this.closure = closure;
            this.owner = owner;
        }

        public void Invoke() {
            this.owner.showHideGroup(this.closure.groupName);
        }
    }

    [System.Serializable]
    internal class ShowHideGroupPinsAction {
        internal Camera_Script owner;

        internal Camera_Script.GroupPinsClosure closure;

        /// <summary>
        /// The parameters come in the order owner, closure, unlike ShowHideGroupAction and
        /// FramePovAction, so check call sites when changing either.
        /// </summary>
        public ShowHideGroupPinsAction(Camera_Script owner, Camera_Script.GroupPinsClosure closure) {
            this.owner = owner;
            this.closure = closure;
        }

        public void Invoke() {
            this.owner.showHideGroupPins(this.closure.groupName);
        }
    }

    [System.Serializable]
    internal class FramePovAction {
        internal Camera_Script.FramePovClosure closure;

        internal Camera_Script owner;

        public FramePovAction(Camera_Script.FramePovClosure closure, Camera_Script owner) {
            this.closure = closure;
            this.owner = owner;
        }

        public void Invoke() {
            this.owner.FramePov(this.closure.povNumber, this.closure.povButtonNumber);
        }
    }

    [System.Serializable]
    internal class LoadSceneAction {
        internal Camera_Script owner;

        internal Camera_Script.LoadSceneClosure closure;

        public LoadSceneAction(Camera_Script owner, Camera_Script.LoadSceneClosure closure) {
            this.owner = owner;
            this.closure = closure;
        }

        public void Invoke() {
            this.owner.load_scene(this.closure.sceneIndex, this.closure.sceneName);
        }
    }

    [System.Serializable]
    internal sealed partial class SelectedObjGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {

        internal string selectedObj;

        internal Camera_Script self_;

        public SelectedObjGenerator(string selectedObj, Camera_Script self_) {
            this.selectedObj = selectedObj;
            this.self_ = self_;
        }

        /// <summary>
        /// A fresh enumerator is built on every call, so each enumeration starts showDetailsPanel
        /// over again with the same selectedObj.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<WaitForSeconds>  GetEnumerator() {
            return new Camera_Script.SelectedObjGenerator.SelectedObjEnumerator(this.selectedObj, this.self_);
        }

        [System.Serializable]
        internal sealed partial class SelectedObjEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
            internal System.Collections.ArrayList list1;
            internal string str1;
            internal string str2;
            internal string str3;
            internal string str4;
            internal string str5;
            internal string str6;
            internal string str7;
            internal System.Collections.ArrayList list2;
            internal System.Collections.ArrayList list3;
            internal System.Collections.IEnumerator enumerator1;
            internal System.Collections.ArrayList list4;
            internal System.Collections.IEnumerator enumerator2;
            internal System.Collections.ArrayList list5;
            internal System.Collections.ArrayList list6;
            internal System.Collections.ArrayList list7;
            internal System.Collections.IEnumerator enumerator3;
            internal System.Collections.ArrayList list8;
            internal System.Collections.IEnumerator enumerator4;

            internal string selectedObj;

            internal Camera_Script self_;

            public SelectedObjEnumerator(string selectedObj, Camera_Script self_) {
                this.selectedObj = selectedObj;
                this.self_ = self_;
            }

            internal System.Collections.IEnumerator body;

            // Hands on to showDetailsPanel, the coroutine this generator was compiled from.
            public override bool MoveNext() {
                // The inner coroutine is created lazily on the first MoveNext, so constructing the
                // enumerator runs none of showDetailsPanel.
                if (this.body == null)
                    this.body = this.self_.showDetailsPanel(this.selectedObj);
                // && short-circuits: once the inner coroutine ends, Yield is skipped and false
                // ends the enumeration. Values that are not WaitForSeconds, such as a yielded null
                // or another yield instruction, come out as null because of the as cast.
                return this.body.MoveNext() && this.Yield(1, this.body.Current as WaitForSeconds);
            }
        }
    }
}
