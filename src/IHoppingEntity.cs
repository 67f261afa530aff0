/*
 * Lets an entity hand out its Hopper through a single getter.
 */
using UnityEngine;

public interface IHoppingEntity
{
    Hopper GetHopper();
}
