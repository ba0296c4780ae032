/*
 * Sets up a pickup item. Init reads the mission id and parents the object under the object tagged
 * listItem. load_Item then gives the item a sprite and a name, either from a given id or from a
 * random roll. Init must run before a random load_Item, because the roll uses idLevel.
 * PlayerCollider matches on the name set here, so that name decides the item's effect.
 */
using UnityEngine;

public class HandleItem : MonoBehaviour
{
    public Sprite[] list_ItemSprite;
    public SpriteRenderer spRenderer;
    GameObject listItem;
    int idLevel;

    public void Init()
    {
        idLevel = DataGame.instance.get_idMission();
        // Each mission widens the roll. Mission 0 gives 2, so the roll covers 0 to 6; mission 3
        // gives 8, so it covers 0 to 12.
        idLevel = 2 + idLevel * 2;
        listItem = GameObject.FindGameObjectWithTag("listItem");
        transform.parent = listItem.transform;
    }

    public void load_Item(int id = -1)
    {
        if (id != -1)
        {
            spRenderer.sprite = list_ItemSprite[id];
            gameObject.name = DataGame.instance.get_ItemName(id);
        }
        else
        {
            int idItem = 0;
            // Only rolls 0 to 3 give an item: 0 and 3 give the first item, 1 gives a middle one
            // and 2 gives the last. Every other roll hides the object, so higher missions drop
            // items less often. For example, mission 0 has 7 outcomes and 4 of them are items.
            switch (Random.Range(0, (5 + idLevel)))
            {
                case 0:
                    idItem = 0;
                    break;
                case 1:
                    // The upper bound is exclusive, so this picks from 1..Length-2: every item
                    // between the first and the last.
                    idItem = Random.Range(1, list_ItemSprite.Length - 1);
                    break;
                case 2:
                    idItem = list_ItemSprite.Length - 1;
                    break;
                case 3:
                    idItem = 0;
                    break;
                default:
                    idItem = -1;
                    break;
            }

            if (idItem == -1)
            {
                gameObject.SetActive(false);
            }
            else
            {
                spRenderer.sprite = list_ItemSprite[idItem];
                gameObject.name = DataGame.instance.get_ItemName(idItem);
            }
        }
    }
}
