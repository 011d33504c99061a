// Stand-in for IPTextPicker, the picker plugin's text wheel: a list of labels and the selected index. Setup
// selects initIndex; ResetPickerAtContentIndex selects the given index at once (no scrolling, so the wheel never
// reports moving).
using System.Collections.Generic;
using UnityEngine;

public class IPTextPicker : MonoBehaviour {
    public List<string> labelsText = new List<string>();
    public int initIndex;
    public IPCycler cycler;

    public int SelectedIndex { get; private set; }

    public bool IsCyclerMoving {
        get { return false; }
    }

    public void Setup() {
        if (cycler == null) {
            cycler = gameObject.AddComponent<IPCycler>();
        }
        SelectedIndex = Clamp(initIndex);
    }

    public void ResetPickerAtContentIndex(int index) {
        SelectedIndex = Clamp(index);
    }

    private int Clamp(int index) {
        return Mathf.Clamp(index, 0, Mathf.Max(labelsText.Count - 1, 0));
    }
}
