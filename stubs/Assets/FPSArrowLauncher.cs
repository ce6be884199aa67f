// Stand-in for the arrow asset's launcher (on the main camera): an arrow flies straight along
// the camera's forward, as far as the charge allows, and the first object it meets (not the
// player's own) gets SendMessage("GetHit", damage). Each shot is kept in Shots.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace firearrows
{
    public class FPSArrowLauncher : MonoBehaviour
    {
        /// <summary>Reach of a fully charged arrow; a charge of 1 second or more is full.</summary>
        public float range = 60f;
        public int ArrowsFired;
        /// <summary>"charge, damage, what was hit" for each arrow.</summary>
        public List<string> Shots = new List<string>();

        public void FireAnArrow(float charge, float damage)
        {
            ArrowsFired++;
            float reach = range * Mathf.Clamp(charge, 0.25f, 1f);
            string hitName = "nothing";
            foreach (RaycastHit hit in Physics.RaycastAll(transform.position, transform.forward, reach))
            {
                if (hit.collider.transform.root.tag == "Player") continue;
                hitName = hit.collider.name;
                hit.collider.gameObject.SendMessage("GetHit", (int)damage, SendMessageOptions.DontRequireReceiver);
                break;
            }
            Shots.Add(string.Format(CultureInfo.InvariantCulture, "charge {0:0.##}, damage {1}, hit {2}", charge, (int)damage, hitName));
        }
    }
}
