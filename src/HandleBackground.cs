using UnityEngine;

/// <summary>
/// Endless scrolling by moving tiles that leave on the left to after the last tile.
/// </summary>
public class HandleBackground : MonoBehaviour
{
    private Transform obj_Last;

    private Transform tf_Camera;
    private float f_Left;

    private Transform[] list_Background;//Chứa các background dùng cho việc tịnh tiến background
    // Start is called before the first frame update
    void Start()
    {
        tf_Camera = Camera.main.transform;
        f_Left = Camera.main.orthographicSize * Camera.main.aspect;
        list_Background = new Transform[transform.childCount];
        for (int i = 0 ; i < transform.childCount; i++)
        {
            list_Background[i] = transform.GetChild(i);
            if (i > 0)
            {
                // Tiles are laid end to end by sprite width from the first child's position.
                list_Background[i].position = new Vector3(list_Background[i - 1].position.x + list_Background[i].GetComponent<SpriteRenderer>().bounds.size.x, list_Background[i - 1].position.y, 0);
            }
        }

        obj_Last = list_Background[list_Background.Length - 1].transform;
    }

    private void Update()
    {
        for (int i = 0; i < list_Background.Length; i++)
        {
            
            // A tile goes after the last once its right edge has passed the left screen edge.
            if (list_Background[i].position.x + list_Background[i].GetComponent<SpriteRenderer>().bounds.size.x / 2 < tf_Camera.position.x - f_Left)
            {
                update_position(list_Background[i]);
            }
        }
    }

    private void update_position(Transform go)
    {
        float x = obj_Last.position.x;
        float y = obj_Last.position.y;
        // Every child needs a SpriteRenderer and a RandomMap, or this throws.
        go.position = new Vector3(x + go.GetComponent<SpriteRenderer>().bounds.size.x, y, 0);
        go.GetComponent<RandomMap>().random_map();
        obj_Last = go;
    }

}
