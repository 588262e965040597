/*
 * Each time the object is enabled, it shows every sprite in the list, then hides them one at a
 * time at 0.05 second steps and finally deactivates itself. Disabling stops the sequence part way.
 */
using UnityEngine;
using App.Archive;
using App.Data;
using Core;
using System.Collections.Generic;

namespace App
{
    public class StatusAnime : MonoBehaviour
    {
        [SerializeField]
        private List< UI2DSprite > spriteList;
        
        private void OnEnable()
        {
             StartCoroutine( Anime() );
        }
        
        private void OnDisable()
        {
            StopAllCoroutines();
        }
        
        private System.Collections.IEnumerator Anime()
        {
            spriteList.ForEach
            (
                a => a.enabled  = true
            );

            yield return new WaitForSeconds(0.05f);

            for (int i = 0; i < spriteList.Count; i++)
            {
                spriteList[i].enabled   = false;
                yield return new WaitForSeconds(0.05f);
            }
            
            // Deactivating calls OnDisable, so the next enable starts again with all sprites
            // shown.
            this.gameObject.SetActive( false );
        }
    }
}
