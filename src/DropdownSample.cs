/*
 * On a button click, writes both dropdown indices to text, or an error message when the
 * placeholder dropdown's value is below 0.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DropdownSample : MonoBehaviour
{

    [SerializeField] private TextMeshProUGUI text;
    [SerializeField] private TMPro.TMP_Dropdown dropdownWithoutPlaceholder;
    [SerializeField] private TMPro.TMP_Dropdown dropdownWithPlaceholder;

    public void OnButtonClick()
    {
        // For example, values 2 and 0 give "Selected values:" followed by a line reading "2 - 0".
        text.text = dropdownWithPlaceholder.value > -1 ?
            "Selected values:" + "\n" + dropdownWithoutPlaceholder.value.ToString() + " - " + dropdownWithPlaceholder.value.ToString() :
            "Error: Please make a selection";
    }
    
}
