/*
 * An empty class with only a parameterless constructor and no members.
 */
using UnityEngine;
using Privedex.Info;

namespace Privedex.Constant{
    public class Constant
    {
        public Constant()
        {
        }
    }
}
