/*
 * Wraps one pooled visual effect for a given effect template and play type. InitEffect picks the
 * asset name for the play type and asks AssetBundleLoader for it. The InstanceEffect callback
 * instantiates the asset as a child, fixes its layer and scale, and then runs the stored handler
 * (PlayEffect) if this object is still active. PlayEffect restarts the particles and schedules
 * Stop after duration. Stop and Release deactivate the object and hand it back to
 * EffectPoolManager. ShootBullet attaches a movement component chosen by the skill's special
 * effect and passes control to it.
 */
using UnityEngine;

public class EffectData : MonoBehaviour
{
	public EffectTemplateVO effectTemp;
	public EffectPlayType playType;

	/// <summary>
	/// Pool key assigned by EffectPoolManager.GetEffectData from the play type and effect id;
	/// RecycleEffect queues this object under it.
	/// </summary>
	public int key;

	/// <summary>
	/// Set to PlayEffect by InitEffect and run by InstanceEffect once the asset has been
	/// instantiated.
	/// </summary>
	private GetEffectObjectHandler handler;

	private GameObject resObject;
	private ParticleSystem particleSystemRoot;

	public ParticleSize particleSize;

	public float duration = 0f;
	
	/// <summary>
	/// True only after the asset was instantiated, so UnloadEffectRes lowers the asset's reference
	/// count at most once per load.
	/// </summary>
	public bool isCreated = false;

	public AttackAIBase attackAI;
	
	private string resName;

	public EffectPoint pointType;
	public Transform transFollow = null;

	public float size = 1.0f;
	
	public const float ACTOR_STANDARD_SIZE = 50.0f;
	/// <summary>
	/// Kept so a scale set before the asset arrives is still applied to non-resizable assets in
	/// InstanceEffect.
	/// </summary>
	private float localScale = 1.0f;

	void OnDestroy()
	{
		UnloadEffectRes();
	}
	public void UnloadEffectRes()
	{
		if(isCreated)
		{
			isCreated = false;
			resObject = null;
			AssetBundleLoader.RemoveAssetRefCount(resName, true);
		}
	}

	public void Destroy()
	{
		Destroy(gameObject);
	}

	// stop and recycle
	public void Stop()
	{
		// An object already deactivated by Release is not recycled a second time through Stop.
		if(!gameObject.activeSelf) return;
		CancelInvoke();
		StopPartical();
		TDDebug.LogEffect("EffectData:Stop " + name + " Time=" + Time.time);
		Release();
	}

	public void Release()
	{
		// A pooled object keeps no pending Invoke("Stop"), so its next user is not stopped early.
		CancelInvoke();
		// Effects shown on the CastSkillPlayer layer are switched back to the Effect layer before
		// pooling, so reuse starts from the normal layer.
		if(gameObject.layer == LayerMask.NameToLayer("CastSkillPlayer"))
		{
			MUtils.SetAllChildLayer(transform,LayerMask.NameToLayer("Effect"));
		}
		gameObject.SetActive(false);
		EffectPoolManager.RecycleEffect(this);
	}

	public  int GetEffectId()
	{
		return effectTemp.effectID;
	}

	void InstanceEffect(string assetName)
	{
		if(assetName == null) return;

		if (AssetBundleLoader.assets.ContainsKey(assetName))
		{
			isCreated = true;
			Object componentObject = AssetBundleLoader.assets[assetName];
			resObject = Instantiate(componentObject,transform.position,transform.rotation) as GameObject;

			if (resObject == null)
			{
				Debug.LogError("InstanceEffect Error: " +  assetName);
				return ;
			}
			
			// Layer 0 is Unity's Default layer; such assets are moved to the Effect layer along
			// with all their children.
			if(resObject.layer == 0)
			{
				Debug.LogWarning(assetName + "'s layer is default, it should be Effect.");
				MUtils.SetAllChildLayer(resObject.transform,LayerMask.NameToLayer("Effect"));
			}

			particleSystemRoot = resObject.GetComponent<ParticleSystem>();
			resObject.transform.parent = transform;
			resObject.transform.localPosition = Vector3.zero;
			
			if(effectTemp.canResize == 1)
			{
				GetParticleSize();
			}
			else
			{
				resObject.transform.localScale = Vector3.one*localScale;
			}

			// If the effect was deactivated or recycled while the asset loaded, nothing plays.
			// Otherwise the handler plays it, or the effect is released when no handler is set.
			if (gameObject.activeSelf)
			{
				if (handler != null)
				{
					handler.Invoke();
				}
				else
				{
					Release();
				}
			}
		}
	}
	
	public void GetParticleSize()
	{
		if(resObject == null) return;

		particleSize = resObject.GetComponent<ParticleSize>();
		if(particleSize == null)
		{
			particleSize = resObject.AddComponent<ParticleSize>();
		}
	}

	public void SetLocalScale(float scale)
	{
		localScale = scale;
		if(resObject != null)
			resObject.transform.localScale = Vector3.one*scale;
	}

	public void PlayEffect()
	{
		TDDebug.LogEffect("EffectData:Play " + name + " Time=" + Time.time);
		gameObject.SetActive(true);
		
		// A duration of 0 or less schedules no Stop, so the effect keeps running until something
		// stops it.
		if (duration > 0)
			Invoke("Stop", duration);
		
		if(particleSize != null)
			particleSize.Resize(size, false);

		PlayPartical();
	}

	void PlayPartical()
	{
		// A root ParticleSystem is stopped and replayed together with its children; without one,
		// every child system is restarted one by one.
		if(null != particleSystemRoot)
		{
			particleSystemRoot.Stop(true);
			particleSystemRoot.Play(true);
		}
		else if(null != resObject)
		{
			ParticleSystem[] particleSystems = resObject.gameObject.GetComponentsInChildren<ParticleSystem>();
			for(int i = 0; i< particleSystems.Length; i++)
			{
				particleSystems[i].Stop();
				particleSystems[i].Play();
			}
		}
	}

	void StopPartical()
	{
		if(null != particleSystemRoot)
		{
			particleSystemRoot.Stop(true);
			particleSystemRoot.Clear(true);
		}
		else if(null != resObject)
		{
			ParticleSystem[] particleSystems = resObject.gameObject.GetComponentsInChildren<ParticleSystem>();
			for(int i = 0; i< particleSystems.Length; i++)
			{
				particleSystems[i].Stop();
				particleSystems[i].Clear();
			}
		}
	}

	public void InitEffect()
	{
		handler = PlayEffect;
		gameObject.SetActive(true);
		switch(playType)
		{
			case EffectPlayType.RELEASE:
				resName = effectTemp.release;
				break;
			case EffectPlayType.FLIGHT:
				resName = effectTemp.flight;
				break;
			case EffectPlayType.PLACEMENT:
				resName = effectTemp.placement;
				break;
			case EffectPlayType.HITDAMAGE:
				resName = effectTemp.hitDamage;
				break;
			case EffectPlayType.HITCURE:
				resName = effectTemp.hitCure;
				break;
			default:
				resName = null;
				break;
		}

		// With no asset name for this play type, nothing is loaded and the object stays active
		// with no visual.
		if(string.IsNullOrEmpty(resName))
		{
			Debug.LogError("EffectTemplateVO effectId=" + effectTemp.effectID + " type=" + playType.ToString() + " is null!");
			return;
		}
		name = string.Format("{0}_{1}_{2}",effectTemp.effectID, playType,resName);
		// InstanceEffect receives the asset name and finishes the setup.
		AssetBundleLoader.GetInstance().LoadEffectAsset(resName, InstanceEffect);
	}

	public void SetTransform(ActorAIBase actor)
	{
		transFollow = actor.GetPoint(pointType);
		
		// Placement effects sit in the effect root at the point with no rotation. Ground and JiaoG
		// points and hit effects sit in the effect root with the actor's yaw. All other effects
		// are parented to the point and follow it with its yaw.
		if(playType == EffectPlayType.PLACEMENT)
		{
			transform.parent = LevelInfo.GetEffectRoot();
			transform.position = transFollow.position;
			transform.rotation = Quaternion.identity;
		}
		else if(pointType == EffectPoint.Ground || pointType == EffectPoint.JiaoG
		        || playType == EffectPlayType.HITDAMAGE || playType == EffectPlayType.HITCURE)
		{
			transform.parent = LevelInfo.GetEffectRoot();
			transform.position = transFollow.position;
			transform.rotation = Quaternion.Euler(0f,actor.transform.rotation.eulerAngles.y,0f);
		}
		else
		{
			transform.parent = transFollow;
			transform.localPosition = Vector3.zero;
			transform.rotation = Quaternion.Euler(0f,transFollow.rotation.eulerAngles.y,0f);
		}

		// Relative size against a 50-unit actor; an actorSize of 75 gives 1.5, which PlayEffect
		// passes to ParticleSize.Resize.
		size =  actor.actorSize/ACTOR_STANDARD_SIZE;
	}

	public void Ejection()
	{
		// Moving under the effect root detaches the projectile from the actor so it can travel on
		// its own from the follow point's current position.
		transform.parent = LevelInfo.GetEffectRoot();
		if(transFollow != null)
		{
			transform.position = transFollow.position;
		}
	}

	public AttackAIBase ShootBullet(ActorAIBase actorFrom ,ActorAIBase attackTo, SkillEffectAI skillEffectAI = null)
	{
		
		if(pointType == EffectPoint.Screen)
		{
			return null;
		}
		
		if(skillEffectAI != null)
		{
			// The skill's special effect picks the movement component; plain attacks and unlisted
			// effects fly in a line.
			switch((SkillSpecialEffect)skillEffectAI.skillTargetTemp.specialEffect)
			{
				case SkillSpecialEffect.Follow:
					attackAI = GetAttackAI<AttackFollowAI>();
					GetParticleSize();
					break;
				case SkillSpecialEffect.Bounce:
					attackAI = GetAttackAI<AttackBounceAI>();
					break;
				case SkillSpecialEffect.ChainLightning:
					attackAI = GetAttackAI<AttackLightningChainAI>();
					break;
				case SkillSpecialEffect.Ground:
					attackAI = GetAttackAI<AttackGround>();
					break;
				default:
					attackAI = GetAttackAI<AttackLineAI>();
					break;
			}
		}
		else
		{
			attackAI = GetAttackAI<AttackLineAI>();
		}
		
		if (attackAI == null)
		{
			// Without a movement component the damage is applied at once, either as basic-attack
			// damage for this effect id or as skill damage.
			if (attackTo != null)
			{
				if(skillEffectAI == null)
				{
					attackTo.CalculateAttackDamage(actorFrom ,effectTemp.effectID);
				}
				else
				{
					attackTo.CalculateSkillDamage(actorFrom,skillEffectAI);
				}
			}
			return null;
		}
		
		attackAI.SetMoveSpeed(effectTemp.flySpeed);
		
		Ejection();
		
		gameObject.SetActive(true);

		// If the movement component declines to start, the effect is stopped and recycled and null
		// is returned.
		if(attackAI.InitAI(actorFrom ,this,attackTo,skillEffectAI))
			return attackAI;
		
		Stop();
		return null;
	}

	public AttackAIBase ShootBulletPVP(PvpActorAI actorFrom ,PvpActorAI attackTo)
	{
		attackAI = GetAttackAI<PvpAttackAI>();

		if (attackAI == null)
		{
			return null;
		}
		
		attackAI.SetMoveSpeed(effectTemp.flySpeed);

		Ejection();

		gameObject.SetActive(true);

		if(attackAI.InitAI(actorFrom ,this,attackTo,null))
			return attackAI;

		Stop();
		return null;
	}

	public AttackAIBase GetAttackAI<T>() where T : AttackAIBase
	{
		// An existing component of exactly type T is reused. A component of another attack type is
		// destroyed and replaced, so one object carries one attack behaviour at a time across
		// reuses.
		attackAI =  gameObject.GetComponent<AttackAIBase>();
		if(attackAI == null)
		{
			attackAI = (AttackAIBase)gameObject.AddComponent<T>();
			return attackAI;
		}
		else if(attackAI.GetType() == typeof(T))
		{
			return attackAI;
		}
		
		Destroy(attackAI);
		attackAI = (AttackAIBase)gameObject.AddComponent<T>();
		return attackAI;
	}

}
