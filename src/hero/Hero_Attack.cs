/*
 * Uses Army_Attack unchanged as the hero's attack component.
 */
using UnityEngine;
namespace hero
{
    public class Hero_Attack : Army_Attack
    {
    }
}
