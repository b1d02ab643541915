/*
 * Feeds an NGUI panel's clipping to this object's renderer material. Start finds the panel and
 * material, caches shader property ids, applies the clip and subscribes to the panel's clip moves,
 * and OnDestroy undoes that subscription. UpdateClip also runs once more on the first Update. It
 * maps the panel corners into viewport space for _ClipRange0, and writes either softness weights
 * to _ClipArgs0 or the panel's clip texture.
 */
using System;
using UnityEngine;

[ExecuteInEditMode()]

public class MeshClip : MonoBehaviour
{
    private UIPanel m_panel;
    private Material m_material;
    private Vector3 m_OldParentPosition;
    private Transform m_ParentTransform;
    /// <summary>
    /// Makes the first Update re-apply the clip exactly once.
    /// </summary>
    private bool m_IsFirstDeal = false;
    private int m_ClipRange0;
    private int m_ClipArgs0;
    private int m_ClipTex;

    void Start()
    {
        m_panel = UIPanel.Find(transform);
        m_ParentTransform = transform.parent;
        if ( m_ParentTransform != null )
        {
            m_OldParentPosition = m_ParentTransform.localPosition;
        }

        Renderer rnd = gameObject.GetComponent<Renderer>();

        if (!!rnd)
        {
            // In edit mode the shared material is changed. In play mode renderer.material gives
            // this renderer its own copy, which OnDestroy destroys.
            if (!Application.isPlaying)
            {
                m_material = rnd.sharedMaterial;
            }
            else
            {
                m_material = rnd.material;
            }
        }

        // Ids are looked up once; _ClipRange0 and _ClipArgs0 are then set by id.
        m_ClipRange0 = Shader.PropertyToID("_ClipRange0");
        m_ClipTex = Shader.PropertyToID("_ClipTex");
        m_ClipArgs0 = Shader.PropertyToID("_ClipArgs0");

        if (!!m_panel)
        {
            UpdateClip(this.m_panel);
            this.m_panel.onClipMove += UpdateClip;
        }
    }

    void OnDestroy()
    {
        // The panel keeps no handler of a destroyed component, and the material copy made in play
        // mode goes with it.
        if (!!m_panel)
        {
            m_panel.onClipMove -= UpdateClip;
        }
        if (Application.isPlaying && m_material != null)
        {
            Destroy(m_material);
        }
    }

	void Update ()
    {
        if (!m_IsFirstDeal)
        {
            m_IsFirstDeal = true;
            UpdateClip(m_panel);
        }
    }


    //  裁剪区域更新函数
    private void UpdateClip(UIPanel panel)
    {
        if (!!panel && panel.hasClipping)
        {
            Vector2 softness = panel.clipSoftness;
            Vector2 Weights = new Vector2(1000.0f, 1000.0f);
            // A weight is half the clip size over the softness, or 1000 when the softness is zero;
            // a 400-wide region with softness 20 gives 10.
            if (softness.x > 0f)
            {
                Weights.x = panel.baseClipRegion.z * 0.5f / softness.x;
            }

            if (softness.y > 0f)
            {
                Weights.y = panel.baseClipRegion.w * 0.5f / softness.y;
            }
            
            Vector4 clipRange;
            clipRange = new Vector4();

            Camera cam = Camera.main;
            if (cam == null)
            {
                cam = UnityEngine.Object.FindObjectOfType(typeof(Camera)) as Camera;
            }
            //  获得屏幕坐标下的clipRange
            Vector3[] corners = this.m_panel.worldCorners;
            // Corners 0 and 2 are the panel's bottom-left and top-right, turned into viewport
            // coordinates of the main camera, or of any camera found.
            Vector3 vpstart = cam.WorldToViewportPoint(corners[0]);
            Vector3 vpend = cam.WorldToViewportPoint(corners[2]);
            Vector3 vpCenter = Vector3.Lerp(vpstart, vpend, 0.5f);
            Vector2 vDistance = new Vector2( (vpend.x - vpstart.x) * 0.5f, (vpend.y - vpstart.y) * 0.5f );
            clipRange.x = vpCenter.x;
            clipRange.y = vpCenter.y;
            clipRange.z = Weights.x;
            clipRange.w = Weights.y;

            Vector3 MatrixClipRange = new Vector3(-vpCenter.x, -vpCenter.y, 0.0f );
            // Range holds -c/h and 1/h per axis, so x*Range.z + Range.x equals (x - c)/h and runs
            // from -1 to 1 across the panel. With centre 0.5 and half size 0.25 it is (-2, -2, 4,
            // 4), and x = 0.75 maps to 1.
            Vector4 Range = new Vector4( MatrixClipRange.x / vDistance.x, MatrixClipRange.y / vDistance.y, 1.0f / vDistance.x, 1.0f / vDistance.y);
            if (panel.clipping == UIDrawCall.Clipping.TextureMask)
            {
                this.m_material.SetTexture("_ClipTex", panel.clipTexture);
            }
            else
            {
                Vector4 ClipArgs0 = new Vector4(Weights.x, Weights.y, 0.0f, 0.0f);
                this.m_material.SetVector(m_ClipArgs0, ClipArgs0);
            }

            this.m_material.SetVector(m_ClipRange0, Range);

        }
        else
        {
            // Without clipping, the range (0,0,1,1) passes coordinates through unchanged, and the
            // weights match the zero-softness default.
            this.m_material.SetVector(m_ClipRange0, new Vector4(0f, 0f, 1f, 1f));
            this.m_material.SetVector(m_ClipArgs0, new Vector4(1000.0f, 1000.0f, 0.0f, 0.0f));
        }
    }
}
