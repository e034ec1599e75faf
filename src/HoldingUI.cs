/*
 * Shows a collectible icon: showSprite starts hidden, and CollectibleUpdate reveals it with the
 * sprite at the given index.
 */
using UnityEngine;
using UnityEngine.UI;

public class HoldingUI : MonoBehaviour
{

    public Image collectible;
    public Sprite[] collectibleSource;
    
    public GameObject showSprite;
    
    private void Start()
    {
        showSprite.SetActive(false);
        
        
    }
    public void CollectibleUpdate(int item)
    {
        showSprite.SetActive(true);
        // item must lie within collectibleSource's bounds, or the array access throws.
        collectible.sprite = collectibleSource[item];
    }
}
