/*
 * Empty component in the boardHero namespace with no behaviour of its own.
 */
using UnityEngine;

namespace boardHero
{
    public class BoardHero_Control : MonoBehaviour
    {
    }
}
