/*
 * Applies a car's wheel, paint, driver texture and reflection cubemap by writing into the
 * materials listed on this component, and offers context-menu tools that fill the renderer and
 * wheel-changer lists those writes depend on. CaculateWindowAndBody matches renderers to materials
 * by reference, so it must run after the material lists are set. Refit and SetCubemap both call
 * CheckCreateChallengeMaterial first. On the ChallengeNpc layer, that swaps in per-object copies
 * of the body, window and driver materials before any property is written. Paint is applied either
 * as a texture loaded from Resources or as three colour properties, chosen by useBodyTex.
 */
using UnityEngine;
using GameDataEditor;
using System.Collections.Generic;
using ExtensityMethodLibrary;

public class AppearanceRefit:MonoBehaviour {
    //是否贴body的传入材质球
    public bool useBodyTex= false;

    /// <summary>
    /// After CheckCreateChallengeMaterial runs on an NPC, these lists hold the copied materials,
    /// and the Set helpers write only to what the lists hold.
    /// </summary>
    public List<Material> bodyMaterial = new List<Material>();
	/// <summary>
	/// Filled by CaculateWindowAndBody, once per matching material slot, so the same renderer can
	/// appear more than once.
	/// </summary>
	public  List<Renderer> bodyRenders=new List<Renderer>();

    public List<Material> windowMaterial = new List<Material>();
	public  List<Renderer> windowRenders=new List<Renderer>();

	public List<Material> driverMaterial = new List<Material>();
	public  List<Renderer> driverRenders=new List<Renderer>();
	
	/// <summary>
	/// UpdateDriverTextue picks from the NPC list when isNpc is set and from the player list
	/// otherwise.
	/// </summary>
	public  List<Texture> driverNpcTextures=new List<Texture>();
    public List<Texture> driverPlayerTextures = new List<Texture>();

    public List<PartyBusWheelChanger> wheelChangers = new List<PartyBusWheelChanger>();
    public Transform[] wheelTransforms;

    public Cubemap garageCubemap;
    public Cubemap dayCubemap;
    public Cubemap nightCubemap;
    /// <summary>
    /// Set only inside CheckCreateChallengeMaterial, so it stays false, and the player textures are
    /// used, until that has run.
    /// </summary>
    bool isNpc;

    //关键属性
    string texResourcePath = "CarTex/{0}";
    string texPropertyName = "_MainTex";
    string colorPropertyName = "_Color";
    string mainColorPropertyName = "_MainColor";
    string specColorPropertyName = "_SpecColor";
    string cubePropertyName = "_Cube";
    /// <summary>
    /// Cleared on the first check, so the layer test and material copying happen once per
    /// component.
    /// </summary>
    bool requireCreateChallengeMaterial = true;

	#region tools


	[ContextMenu("CaculateWindowAndBody")]
	public void CaculateWindowAndBody(){
		bodyRenders.Clear();
		windowRenders.Clear ();
		driverRenders.Clear ();


		List<Renderer> allRender = new List<Renderer> ();
		allRender.AddRange (gameObject.GetComponentsInChildren<Renderer>());
		for (int i = 0; i < allRender.Count; i++) {
			var target=allRender[i];
			for (int j=0; j<target.sharedMaterials.Length;j++) {
				Material mat=target.sharedMaterials[j];

				// An empty slot is logged with the renderer's path and skipped.
				if (mat==null) {

					Debug.LogError(target.transform.GetPath(true)+"has  Null Material  "+j);
					continue;
				}
				
				if (this.windowMaterial.Contains (mat)) {
					this.windowRenders.Add(target);
				}
				
				if (this.bodyMaterial.Contains (mat)) {
					this.bodyRenders.Add(target);
				}
				
				
				if (this.driverMaterial.Contains (mat)) {
					this.driverRenders.Add(target);
				}
			}
	
		}
	}


	[ContextMenu("GetWheelChanger")]
	public void GetWheelChanger(){
		wheelChangers.Clear();
		// The true argument also collects changers on inactive children.
		wheelChangers.AddRange(gameObject.GetComponentsInChildren<PartyBusWheelChanger>(true));
	}

	[ContextMenu("ChangeToWheelChanger")]
	public void ChangeToWheelChanger(){
		for (int i=0; i<wheelTransforms.Length; i++) {

			if (wheelTransforms[i]!=null) {
					var obj=wheelTransforms[i].gameObject;
					var render=wheelTransforms[i].GetComponent<Renderer>();

					if (render!=null) {
						DestroyImmediate(render);
					}

					var filter=wheelTransforms[i].GetComponent<MeshFilter>();

					if (filter !=null) {
						DestroyImmediate(filter);
					}

					var wheelChenger=obj.AddComponent<PartyBusWheelChanger>();
					wheelChenger.wheelData=new GDEItemData();
					wheelChenger.wheelData.resouce="01";
					wheelChenger.UpdateWheelItem();

			}

				
		}
		GetWheelChanger ();
	}

	#endregion tools

	/// <summary>
	/// Only the first call does anything. On the ChallengeNpc layer, it copies the body, window and
	/// driver materials so later colour, texture and cubemap writes change this object's copies
	/// only.
	/// </summary>
	public  void CheckCreateChallengeMaterial(){
		if (requireCreateChallengeMaterial) {

			requireCreateChallengeMaterial=false;
			
			isNpc=TrafficRacerLayersAndTags.IsTargetLayer(gameObject,"ChallengeNpc");
				
				if (isNpc) {
					CreateInstanceMaterial(ref bodyMaterial,bodyRenders);
					CreateInstanceMaterial(ref windowMaterial,windowRenders);
					CreateInstanceMaterial(ref driverMaterial,driverRenders);
					
				}
				
			} 
	
	}

	/// <summary>
	/// Copies each material in list order, then points every renderer slot holding an original at
	/// the copy with the same index, and finally refills the list with the copies. Example: list
	/// [A,B] and a renderer with slots [B,C] ends with slots [B_Instance, C].
	/// </summary>
	static void CreateInstanceMaterial(ref List<Material> materialList, List<Renderer> renderList){
		List<Material> newMaterials=new List<Material>();

		for (int i=0; i<materialList.Count; i++) {
			var newMat=new Material(materialList[i]);
			newMat.name=materialList[i].name+"_Instance";
			newMaterials.Add(newMat);

		}

		for (int i=0;i<renderList.Count;i++) {
			var sharedM=renderList[i].sharedMaterials;
			for (int j=0; j<sharedM.Length; j++) {
				var index=materialList.IndexOf(sharedM[j]);
				
				if (index !=-1) {
					sharedM[j]=newMaterials[index];
				}
			}
			
			// sharedMaterials hands back an array copy, so the edited array must be assigned back
			// for the renderer to change.
			renderList[i].sharedMaterials=sharedM;
		}

		// The same list object is refilled, so the field passed by ref now holds the copies.
		materialList.Clear ();
		materialList.AddRange (newMaterials);
	}

    void start() { }
    /// <summary>
    /// Uses the wheel and paint the Performance currently reports.
    /// </summary>
    public void Refit(Performance performance){
		Refit (performance,performance.nowwheel,performance.nowPaint);
	}

    public void Refit(Performance performance,GDEItemData wheel,GDEItemData paint) {
        // Runs first so the wheel, paint and driver updates below write to this object's copies
        // when it is an NPC.
        CheckCreateChallengeMaterial();

        UpdateWheel(wheel);
        UpdatePaint(paint);
        UpdateDriverTextue();
    }

    void UpdatePaint(GDEItemData paint)
    {
        if (useBodyTex) {
            // A missing resource, or one that is not a Texture, gives null, and SetTexture then
            // assigns null.
            var bodyTextrue = Resources.Load(string.Format(texResourcePath, paint.resouce)) as Texture;
            SetTexture(bodyMaterial, texPropertyName, bodyTextrue);
        }
        else
        {
            // The same paint colour goes to three colour properties; SetColor skips materials that
            // lack a property.
            SetColor(bodyMaterial, colorPropertyName, paint.paintcolor);
            SetColor(bodyMaterial, mainColorPropertyName, paint.paintcolor);
            SetColor(bodyMaterial, specColorPropertyName, paint.paintcolor);
        }

    }

    void UpdateWheel(GDEItemData wheel) {
        //CarEditor只使用一种轮胎
        for (int i = 0; i < wheelChangers.Count; i++) {
            wheelChangers[i].UpdateWheel(wheel);
        }
    }

    /// <summary>
    /// An empty list leaves the driver materials unchanged.
    /// </summary>
    public void UpdateDriverTextue()
    {
        var driverTextures = isNpc ? driverNpcTextures : driverPlayerTextures;

        if (driverTextures.Count > 0)
        {
            // Drawing from 0 to Count*100 and taking the result modulo Count yields an index from
            // 0 to Count-1. With 3 textures, a draw of 205 gives 205 % 3 = 1.
            var driverTexture = driverTextures[Random.Range(0, driverTextures.Count * 100) % driverTextures.Count];
            SetTexture(driverMaterial, texPropertyName, driverTexture);
        }
    }


    /// <summary>
    /// The scene name decides the cubemap: an exact "Garage" match first, then a name containing
    /// Day, then Night. Any other scene leaves the cubemap unchanged.
    /// </summary>
    public void SetCubemap()
    {
        CheckCreateChallengeMaterial();
       
        if (Application.loadedLevelName == "Garage")
        {
            SetCubemap(garageCubemap);
        }
        else if (Application.loadedLevelName.Contains(TimeType.Day.ToString()))
        {
            SetCubemap(dayCubemap);
        }
        else if (Application.loadedLevelName.Contains(TimeType.Night.ToString()))
        {
            SetCubemap(nightCubemap);
        }
    }

    public void SetCubemap(Cubemap targetCubemap) {
        SetTexture(bodyMaterial, cubePropertyName, targetCubemap);
        // Driver materials do not receive the cubemap.
        SetTexture(windowMaterial, cubePropertyName, targetCubemap);

    }

    #region


    /// <summary>
    /// The HasProperty test lets one list mix shaders that do and don't expose the property.
    /// </summary>
    static void SetColor(List<Material> materialList, string propertyName, Color color)
    {
        for (int i = 0; i < materialList.Count; i++) {
            if (materialList[i].HasProperty(propertyName)) {
                materialList[i].SetColor(propertyName, color);
            }
        }
    }

    static void SetTexture(List<Material> materialList, string propertyName, Texture bodyTexture)
    {

        for (int i = 0; i < materialList.Count; i++) {
            if (materialList[i].HasProperty(propertyName)) {
                materialList[i].SetTexture(propertyName, bodyTexture);
            }
        }
    
    }

 

    #endregion

}
