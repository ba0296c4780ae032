/*
 * Base for aircraft. It holds energy, damage and speed as inspector-editable fields behind public
 * properties. Fly and Fire are empty virtual methods for subclasses such as PlayerController to
 * override.
 */
using UnityEngine;

public class Plane : MonoBehaviour
{
    [SerializeField]
    protected int energy;
    [SerializeField]
    protected int damage;
    [SerializeField]
    protected float speed;

    public int Energy
    {
        get { return energy; }
        set { energy = value; }
    }
    public int Damage
    {
        get { return damage; }
        set { damage = value; }
    }
    public float Speed
    {
        get { return speed; }
        set { speed = value; }
    }

    public virtual void Fly()
    { }

    public virtual void Fire()
    { }
}
