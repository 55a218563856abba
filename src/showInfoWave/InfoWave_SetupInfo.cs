/*
 * Lists a wave's enemy types with their counts. Previous entries are hidden first, then one pooled
 * item per info is shown under allItemInfo.
 */
using System.Collections.Generic;
using UnityEngine;

namespace showInfoWave
{
    /// <summary>
    /// Count and icon for one enemy type.
    /// </summary>
    public class InfoItemEmemyInWave{
        public int count;
        public Sprite icon;
    }
    public class InfoWave_SetupInfo : MonoBehaviour {
        [SerializeField] private GameObject itemInfoSource;
        [SerializeField] private Transform allItemInfo;
        private List<GameObject> listItemInfo = new List<GameObject>();

        public void SetUpInfo(InfoItemEmemyInWave[] infos){
            for(int i=0; i<listItemInfo.Count; i++){
                listItemInfo[i].SetActive(false);
            }
            for(int i=0; i<infos.Length; i++){
                GameObject g = StaticFunc.PoolingObj(listItemInfo, itemInfoSource);
                g.SetActive(true);
                g.transform.SetParent(allItemInfo);
                g.GetComponent<ItemInfoEnemy>().Setup(infos[i].count , infos[i].icon);
                // Five entries fit per row and rows are 0.7 apart: index 7 sits at column 2, row
                // 1, which is (2, -0.7).
                g.transform.localPosition = new Vector3(i%5 , -(i/5)*0.7f , 0);
            }
        }

    }
}
