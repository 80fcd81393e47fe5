/*
 * Holds one racer's driving figures, derived from a GDECarData record as base values plus
 * per-level offsets. Init() must run first to fetch carData by RacerName. The three-argument Init
 * then fixes the level, precomputes the cached stats and picks the paint. Until a cached stat is
 * set, it holds -10 as an unset marker and is computed on first read. Paint and wheel return
 * carData's stored choices unless an override is set.
 */
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using System;



    [Serializable]
    public class Performance {


     
        //RacerData定义Prefab的名字
        public string RacerName;
        /// <summary>
        /// Set only by the three-argument Init; it switches acceleration to the NPC value.
        /// </summary>
        private bool isNpc;
        public GDECarData carData;
        //NPC 主要的性能参数
        public float speedPerformancePercent=1f;
        public float engineCollisionMinSpeed=1f;//引擎撞击粒子特效
        public float wheelRadiu = 3.5f;
        public float wheelWidth =0.4f;
        /// <summary>
        /// Negative means unset, so engineMinSpeed falls back to the configured default.
        /// </summary>
        private float minSpeed = -1f;

        #region 自行车Car对应性能参数

        //引擎最大速度
        private float _engineMaxSpeed = -10f;
        /// <summary>
        /// The cache holds the unscaled speed and every read multiplies it by
        /// speedPerformancePercent. Example: base 100, offset 5, level 2 and percent 0.9 give (100
        /// + 5 * 2) * 0.9 = 99.
        /// </summary>
        public float engineMaxSpeed
        {
            get
            {
                if (_engineMaxSpeed <= -10f)
                {
                    _engineMaxSpeed = carData.engineMaxSpeed +
                                 carData.engineMaxSpeedOffset * nowLevel;
                }
                   
                return _engineMaxSpeed*speedPerformancePercent;
            }
            private set
            {
               _engineMaxSpeed = value/speedPerformancePercent;
            }
        }



        //引擎最大可能等级
        private int _nowLevel = -1;//默认值-1
        /// <summary>
        /// Lazily computed stats read this only once, so changing the level after they have been
        /// read does not update them.
        /// </summary>
        public int nowLevel
        {
            get
            {
                if (_nowLevel != -1) return _nowLevel;//运行时修改返回

                return carData.nowLevel;//引擎等级
            }
            set
            {
                _nowLevel = value;
            }
        }
        //引擎最低速度
        public float engineMinSpeed//默认最低速度
        {
            get
            {
                if(minSpeed<0)return ConstDataConfigure.RacerMinHourSpeed;
               
                return  minSpeed;
            }

            set
            {
                // Zero or negative values are ignored, so once a positive minimum is stored it
                // cannot be returned to the default.
                if (value > 0) minSpeed = value;
            }

        }

      
        public float engineSpeedRangeMagnitude
        {
            get
            {
                // Uses the scaled max speed, so speedPerformancePercent narrows or widens the
                // range.
                return engineMaxSpeed - engineMinSpeed;
            }
        }

        //引擎加速度
        public float engineAccelerationSpeed
        {
            get
            {
                if (isNpc)
                {
                    // NPCs take a flat value, with no level offset and no percent scaling.
                    return carData.npcEngineAccelerationSpeed;
                }
                    return (carData.engineAccelerationSpeed +
                        carData.engineAccelerationSpeedOffset * nowLevel) * speedPerformancePercent;
            }
             
        }

        public float engineAccelerationMotorTorque{
            get{
                return  engineAccelerationSpeed / ConstDataConfigure.SecondSpeed2HourSpeed ;//加速度单位m/s
            }
        }

        //引擎转弯最大时速度
        private float _handlingMaxSpeed = -10f;
        public float handlingMaxSpeed
        {
            get
            {
                // Computed once with the level in effect at the first read, then reused.
                if (_handlingMaxSpeed <= -10f)
                {
                    _handlingMaxSpeed = carData.handlingMaxSpeed +
                                 carData.handlingMaxSpeedOffset * nowLevel;
                }

                 return _handlingMaxSpeed;
            }
            private set
            {
                _handlingMaxSpeed = value;
            }
        }

        //减速增加速度
        private float _handlingAddSpeed = -10f;
        public float handlingAddSpeed
        {
            get
            {
                if (_handlingAddSpeed <= -10f)
                {
                    _handlingAddSpeed = carData.handlingAddSpeed +
                                 carData.handlingAddSpeedOffset * nowLevel;
                }

                  return _handlingAddSpeed;
            }
            private set
            {
                _handlingAddSpeed = value;
               
            }
        }


        //刹车
        private float _brakingSpeed = -10f;
        public float brakingSpeed
        {
            get
            { 
                if (_brakingSpeed <=-10f)
                {
                    _brakingSpeed = carData.brakingSpeed +
                               carData.brakingSpeedOffset * nowLevel;
                }

                return _brakingSpeed;
            }
            private set
            {
                _brakingSpeed = value;
            }

          
        }

       
        public float brakingMotorTorque{
            get{
                    return brakingSpeed / ConstDataConfigure.SecondSpeed2HourSpeed;//加速度单位m/s
            }
        }

        public float nowelBrakingMotorTorque{
            get{
                return brakingMotorTorque*0.05f;//人力空气阻力增加距离
            }
        }
        //车辆的衣服
        private float _FullFrame = -10f;
        public float FullFrame
        {
            get
            {
                if (_FullFrame <= -10f)
                {
                    _FullFrame = carData.frame +
                                 carData.frameOffset * nowLevel;
                }

                return _FullFrame;

            }
            private set
            {
               _FullFrame = value;
            }
        }
        //衣服的血条数
        private int _frameLifeCount = -10;
        public int frameLifeCount
        {
            get
            {
                // Only the exact marker -10 triggers loading, so a stored 0 is kept.
                if (_frameLifeCount == -10) 
                {
                    _frameLifeCount = carData.frameLifeCount;
                }

                return _frameLifeCount;
            }
            set 
            {
                 _frameLifeCount = value;
            }
        }
     
        #endregion

        #region paint 和 wheel
     

        private GDEItemData _nowPaint;
        /// <summary>
        /// An override wins unless IsNullOrEmpty is true for it; otherwise the car data's current
        /// paint is returned.
        /// </summary>
        public GDEItemData nowPaint
        {
            get
            {
                //运行时修改返回
                if(!_nowPaint.IsNullOrEmpty())return _nowPaint;

                return carData.nowpaint;
            }
            set
            {
                _nowPaint = value;
            }
        }

        private GDEItemData _nowwheel;
        public GDEItemData nowwheel
        {
            get
            {

                //运行时修改返回
                if (!_nowwheel.IsNullOrEmpty()) return _nowwheel;

                return carData.nowwheel;
            }
            set
            {
                _nowwheel = value;
            }


        }
		public int wheelCurrentIndex{
			get{
				// Looks up the car data's stored wheel, not any nowwheel override.
				return this.carData.wheel_list.GetElementIndex(carData.nowwheel);
			}
		}
        /// <summary>
        /// Copies configuration from target into wanted and shares the same carData reference.
        /// Cached stats, level, overrides and isNpc are not copied.
        /// </summary>
        public void Copy(Performance wanted,Performance target)
        {
            wanted.RacerName = target.RacerName;
            wanted.speedPerformancePercent = target.speedPerformancePercent;
            wanted.engineCollisionMinSpeed = target.engineCollisionMinSpeed;
            wanted.wheelRadiu = target.wheelRadiu;
            wanted.wheelWidth = target.wheelWidth;
            wanted.carData = target.carData;
        }

        public void Init(){
            // Every other member reads carData, so this lookup has to come before them.
            carData = GDEDataExtensions.TryGetCustom<GDECarData>(RacerName);
        }

		/// <summary>
		/// Overwrites every cached stat from carData using the new level, replacing any values
		/// computed lazily before. engineMaxAdjust is added to max speed before the percent scaling
		/// the getter applies.
		/// </summary>
		public void Init(int engineLevel,float engineMaxAdjust,bool npcFlag){
			isNpc = npcFlag;
			nowLevel=engineLevel;//引擎等级
			_engineMaxSpeed=carData.engineMaxSpeed+carData.engineMaxSpeedOffset*nowLevel+engineMaxAdjust;//引擎转速范围
			handlingMaxSpeed=(carData.handlingMaxSpeed+carData.handlingMaxSpeedOffset*nowLevel);//转向速度范围
			handlingAddSpeed=(carData.handlingAddSpeed+carData.handlingAddSpeedOffset*nowLevel);//转向加速度
			brakingSpeed=carData.brakingSpeed+carData.brakingSpeedOffset*nowLevel;
			FullFrame=carData.frame+carData.frameOffset*nowLevel;//车骨骼
			frameLifeCount=carData.frameLifeCount;

			if (npcFlag) {
				var  nowPaintChoice= new List<GDEItemData>();
				nowPaintChoice.AddRange(carData.paint_list);
				// Drops the car's current paint from the candidates so an NPC gets a different one
				// when others exist.
				nowPaintChoice.RemoveAt(carData.paint_list.GetElementIndex(carData.nowpaint));

				// Range's upper bound is exclusive for ints, so any remaining paint may be chosen; a
				// car with only one paint keeps it.
				nowPaint=nowPaintChoice.Count>0?nowPaintChoice[UnityEngine.Random.Range(0,nowPaintChoice.Count)]:carData.nowpaint;

			}else{
				// A player car keeps the paint stored in its data.
				nowPaint=carData.nowpaint;
			}
		}



        #endregion


        #region 轮车静态模型
        //汽车身体Gameobject的旋转角度
        public Vector3 bodyRotate{

            get{
                return carData.bodyRotate;
            }
        }

        //汽车身体Gameobject的旋转速度
        public float rotateSpeed{
            get{
                return carData.rotateSpeed;
            }
        }

        public float maxSteer{
            get{
                return carData.maxSteer;
            }
        }

        #endregion
    }
