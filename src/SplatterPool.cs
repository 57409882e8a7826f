/*
 * Flashes a blood splatter image each time an enemy rifle hit is raised. Each hit stops the
 * running fade, clears every image, then fades one random image out from the set colour.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SplatterPool : MonoBehaviour
{
    [SerializeField] private Image[] m_Splatter;
    [SerializeField] private Color m_Color;
    private float m_FadeSpeed = 5f;

    private void OnEnable()
    {
        // The handler is removed in OnDisable, so a disabled pool stops reacting to hits.
        EnemyRifle.Hit += OnHit;
    }

    private void OnDisable()
    {
        EnemyRifle.Hit -= OnHit;
    }

    private void OnHit(float damage)
    {
        // This keeps only one fade running, so a new hit replaces the old splatter.
        StopAllCoroutines();
        StartCoroutine(MakeSplatter());
    }

    private IEnumerator MakeSplatter()
    {
        Color splatterColor = m_Color;
        splatterColor.a = 0;

        for (int i = 0; i < m_Splatter.Length; i++)
        {
            m_Splatter[i].color = splatterColor;
        }

        splatterColor = m_Color;
        // The int overload excludes the maximum, so the index is always in the array.
        int index = Random.Range(0, m_Splatter.Length);
        while (splatterColor.a > 0)
        {
            // Each frame the alpha shrinks toward zero. At 60 fps the lerp factor is 5/60, about
            // 0.083, so alpha drops about 8% per frame.
            splatterColor.a = Mathf.Lerp(splatterColor.a, 0, m_FadeSpeed * Time.deltaTime);
            m_Splatter[index].color = splatterColor;
            yield return null;
        }
    }
}
