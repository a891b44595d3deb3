/*
 * Draws flickering lightning from one source transform to a list of targets, using a fixed pool of
 * LineRenderer bolts built in Awake. Update counts down a random cooldown and, when it expires,
 * requests one bolt per target with a random number of flashes. UpdateLineRenderers runs
 * separately on an InvokeRepeating timer: it rebuilds flagged bolts into a fresh random zigzag and
 * fades active ones toward black. A faded bolt is either flagged for another flash or freed. The
 * getters and setters change tuning values that later strikes and rebuilds read.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Lightning.data;
using Assets.Scripts.Utility;
using UnityEngine;

namespace Assets.Scripts.Lightning
{
    public class LightningController : MonoBehaviour
    {
        #pragma warning disable 109, 649
        #region Config fields
        [SerializeField] private GameObject _lightningBoltPrefab;
        [SerializeField] private Material _lightningBoltMaterial;
        
        [SerializeField] private Transform _from;
        [SerializeField] private List<Transform> _strikeTargets = new List<Transform>();
        /// <summary>
        /// Size of the pool; when every bolt is busy, further strike requests are dropped.
        /// </summary>
        [SerializeField] private int _maxBoltsCount = 32;
        /// <summary>
        /// Range for the number of flashes a strike bolt makes before it is freed.
        /// </summary>
        [SerializeField] private MinMaxPairInt _boltsOnTargetPair = new MinMaxPairInt {Min = 1, Max = 1};
        [SerializeField] private Color _lightningTintColor = new Color(0.5f, 0.75f, 1f);
        /// <summary>
        /// World distance per segment; with 1, a 10-unit bolt gets 11 points.
        /// </summary>
        [SerializeField] private float _stepLength = 1f;
        [SerializeField] private float _zigZagValue = 3f;
        /// <summary>
        /// Share of the previous point's offset direction carried into the next point, weighted by
        /// closeness to the bolt's middle.
        /// </summary>
        [SerializeField] private float _segmentSpreadCoeff = 0.65f;
        [SerializeField] private MinMaxPairFloat _strikeCooldownPair = new MinMaxPairFloat {Max = 0.5f};
        /// <summary>
        /// Seconds between UpdateLineRenderers calls; it also sets the size of each fade step.
        /// </summary>
        [SerializeField] private float _rendererUpdateInterval = 0.02f;
        #endregion
        
        private float _strikeCooldown;
        private float _strikeElapsedTime;
        private float _updateCooldown;
        private float _updateElapsedTime;
        private LightningBolt[] _bolts;
        private Vector3[] _segments;
        private int _segmentCount;
        
        public void AddTarget(Transform targetTransform)
        {
            _strikeTargets.Add(targetTransform);
        }

        /// <summary>
        /// Ids at or past the list's count are ignored.
        /// </summary>
        public void RemoveTarget(int id)
        {
            if(id < _strikeTargets.Count)
                _strikeTargets.RemoveAt(id);
        }

        public void RemoveTarget(Transform targetTransform)
        {
            if(_strikeTargets.Any())
                _strikeTargets.Remove(targetTransform);
        }

        /// <summary>
        /// Returns the live list, so changes made through it affect the next strikes.
        /// </summary>
        public List<Transform> GetTargets()
        {
            return _strikeTargets;
        }

        public void SetBoltsOnTarget(int min, int max)
        {
            _boltsOnTargetPair.Min = min;
            _boltsOnTargetPair.Max = max;
        }

        public MinMaxPairInt GetBoltsOnTarget()
        {
            return _boltsOnTargetPair;
        }

        public Color GetColor()
        {
            return _lightningTintColor;
        }
        
        public void SetColor(Color color)
        {
            _lightningTintColor = color;
        }

        public float GetBoltStepLenght()
        {
            return _stepLength;
        }
        
        public void SetBoltStepLenght(float newLenght)
        {
            _stepLength = newLenght;
        }

        public float GetZigZagValue()
        {
            return _zigZagValue;
        }
        
        public void SetZigZagValue(float newValue)
        {
            _zigZagValue = newValue;
        }
        
        public float GetSegmentSpreadCoeff()
        {
            return _segmentSpreadCoeff;
        }
        
        public void SetSegmentSpreadCoeff(float newValue)
        {
            _segmentSpreadCoeff = newValue;
        }

        public void SetStrikeCooldownPair(float min, float max)
        {
            _strikeCooldownPair.Min = min;
            _strikeCooldownPair.Max = max;
        }

        public MinMaxPairFloat GetStrikeCooldownPair()
        {
            return _strikeCooldownPair;
        }

        // Unity methods
        private void Awake()
        {
            // The first cooldown is drawn here, so the first strike comes once that random time
            // has passed; a missing _from is only logged, yet strikes read its position.
            RefreshStrikeCooldown();
           CreateLightningPool();
            if (_from == null)
                Debug.LogError("From target is not assigned");
        }

        private void Start()
        {
            // Repeats by method name, starting at once, at the interval read now; changing
            // _rendererUpdateInterval later alters only the fade step, not the call rate.
            InvokeRepeating("UpdateLineRenderers", 0, _rendererUpdateInterval);
        }
        
        private void Update()
        {
            UpdateLightningStrikes();
        }
        
        // Private methods
        private void UpdateLightningStrikes()
        {
            _strikeElapsedTime += Time.deltaTime;
            if (_strikeElapsedTime >= _strikeCooldown)
            {
                RefreshStrikeCooldown();

                foreach (var strikeTarget in _strikeTargets)
                {
                    // Each cooldown tick asks for one pooled bolt per target; Random.Range on ints
                    // excludes its upper bound, hence Max + 1, so Min 1 / Max 1 always yields 1.
                    InitBolt(_from.position, strikeTarget.position, Random.Range(_boltsOnTargetPair.Min, _boltsOnTargetPair.Max + 1));    
                }
            }
        }
        
        private void UpdateLineRenderers()
        {
            // Runs on the InvokeRepeating interval rather than every frame, so the fade steps by
            // that interval.
            foreach (var bolt in _bolts)
            {
                if(bolt.IsRebuild)
                    BuildBolt(bolt);
                if (bolt.IsActive)
                {
                    // Each call moves the tint 6 × interval of the way toward black while keeping
                    // the configured alpha: with 0.02 that is 12 percent, so RGB shrinks by a
                    // factor of 0.88 per call.
                    bolt.Tint = Vector4.Lerp(bolt.Tint, Color.black.WithA(_lightningTintColor.a), 6f * _rendererUpdateInterval);
                    bolt.LineRenderer.material.SetColor("_TintColor", bolt.Tint);
                    // A bolt counts as faded when its RGB length drops below half its random
                    // RebuildCoeff: the default tint (0.5, 0.75, 1) has length about 1.35, and
                    // with RebuildCoeff 0.5 the limit of 0.25 is passed after 14 calls, about 0.28
                    // s.
                    if (bolt.Tint.GetVector3().magnitude < (bolt.RebuildCoeff) / 2f)
                    {
                        // With flashes left, the bolt is redrawn on the next call with a new
                        // shape; otherwise it stays inactive and free for InitBolt.
                        if (bolt.Count > 0)
                            bolt.IsRebuild = true;
                        
                        bolt.IsActive = false;
                        bolt.LineRenderer.enabled = false;
                    }
                }
            }
        }
        
        private void CreateLightningPool()
        {
            var pool = new GameObject("Lightning bolts pool " + name);
            _bolts = new LightningBolt[_maxBoltsCount];
            for (int i = 0; i < _maxBoltsCount; i++)
            {
                // A missing prefab, LineRenderer or material logs an error and stops creating
                // bolts at that slot.
                if (_lightningBoltPrefab == null)
                {
                    Debug.LogError("Lightning bolt prefab is not assigned");
                    break;
                }
                var boltObject = (GameObject) Instantiate(_lightningBoltPrefab, Vector3.zero, Quaternion.identity);
                var bolt = new LightningBolt();
                bolt.BoltTransform = boltObject.transform;
                bolt.BoltTransform.name = "bolt_" + i + "_" + name;
                bolt.BoltTransform.parent = pool.transform;
                bolt.IsRebuild = false;
                bolt.IsActive = false;

                bolt.LineRenderer = bolt.BoltTransform.GetComponent<LineRenderer>();
                if (bolt.LineRenderer == null)
                {
                    Debug.LogError("Lightning bolt prefab doesn't contains LineRenderer");
                    break;
                }
                
                bolt.LineRenderer.enabled = false;
                
                if (_lightningBoltMaterial == null)
                {
                    Debug.LogError("Lightning bolt material is not assigned");
                    break;
                }

                bolt.LineRenderer.material = _lightningBoltMaterial;
                
                _bolts[i] = bolt;
            }
        }
        
        /// <summary>
        /// Claims the first inactive bolt in pool order and flags it; the build itself happens on
        /// the next UpdateLineRenderers call.
        /// </summary>
        private void InitBolt(Vector3 vFrom, Vector3 vTo, int count)
        {
            foreach (var bolt in _bolts)
            {
                if (!bolt.IsActive)
                {
                    bolt.From = vFrom;
                    bolt.To = vTo;
                    bolt.Count = count;
                    bolt.IsActive = true;
                    bolt.IsRebuild = true;
                    break;
                }
                    
            }
        }
        
        private void BuildBolt(LightningBolt bolt)
        {
            bolt.IsRebuild = false;
            // Each build uses one flash: a count of 3 leaves 2, 1 and 0 after successive builds,
            // so the bolt flashes three times.
            bolt.Count--;
            // A fresh random fade threshold per flash makes flash lengths vary.
            bolt.RebuildCoeff = Random.value;
            bolt.LineRenderer.material.mainTextureOffset = new Vector2(Random.value, 0f);
            // Segment count is length over step plus one, clamped to 3..32: distance 10 with step
            // 1 gives 11, distance 0.5 gives 3, and distance 100 gives 32; the texture then
            // repeats 2.75 times for 11 segments.
            _segmentCount = (int)Mathf.Clamp((Vector3.Distance(bolt.From, bolt.To) / _stepLength) + 1, 3, 32);
            bolt.LineRenderer.material.mainTextureScale = new Vector2(_segmentCount * 0.25f, 1f);
            _segments = new Vector3[_segmentCount];

            
            GetBoltsPositions(_segments, bolt.From, bolt.To, _zigZagValue);
            
            bolt.LineRenderer.SetVertexCount(_segments.Length);
            for (int i = 0; i < _segments.Length; i++)
            {
                bolt.LineRenderer.SetPosition(i, _segments[i]);
            }
            // The tint resets to the full configured color so each flash fades from full
            // brightness.
            bolt.Tint = _lightningTintColor;
            bolt.IsActive = true;
            bolt.LineRenderer.enabled = true;
        }
        
        /// <summary>
        /// State of one pooled bolt: IsActive marks it as in use and fading, IsRebuild requests a
        /// new shape on the next renderer update, and Count holds the flashes left.
        /// </summary>
        private class LightningBolt
        {
            public Transform BoltTransform;
            public Vector3 From;
            public Vector3 To;
            public int Count;
            public LineRenderer LineRenderer;
            public Vector2 Width;
            public Color Tint;
            public float RebuildCoeff;
            public bool IsRebuild;
            public bool IsActive;
        }

        ///General bolt visual
        private void GetBoltsPositions(Vector3[] segments, Vector3 from, Vector3 to, float zigzag)
        {
            // Both end points sit exactly on from and to; the inner points are pushed sideways.
            var medium = segments.Length / 2f;
            // forward is one segment step, a tenth of the full distance when there are 11 points.
            var forward = (to - from) / (segments.Length - 1);
            
            // Maps the XY plane of insideUnitCircle onto the plane perpendicular to the bolt, so
            // the offsets point sideways.
            var rotation = Quaternion.FromToRotation(Vector3.forward, forward);

            Vector3 perpendicular;
            Vector3 prev = Vector3.zero;
            segments[segments.Length - 1] = to;
            for (int i = 0; i < segments.Length; i++)
            {
                if(i == 0 || i == segments.Length - 1)
                    perpendicular = Vector3.zero;
                else
                {
                    // A weight that rises from the ends toward the middle: with 11 points, medium
                    // is 5.5, giving 0.18 at i = 1 and 0.91 at i = 5.
                    var pointEnterence = (medium - Mathf.Abs(medium - i)) / medium;

                    // The jitter radius is 0.1 × min(length, zigzag): a 10-unit bolt with zigzag 3
                    // jitters by up to 0.3.
                    Vector3 t = Random.insideUnitCircle*0.1f * Mathf.Min((to - from).magnitude, zigzag);
                    // Carrying the previous offset's direction into this one makes neighbouring
                    // points drift together instead of jumping independently.
                    prev = prev.normalized*pointEnterence*_segmentSpreadCoeff;
                    t += prev; 
                    prev = t;
        
                    perpendicular = rotation*t;
                }

                segments[i] = from + forward*i + perpendicular;
            }
        }

        private void RefreshStrikeCooldown()
        {
            _strikeElapsedTime = 0f;
            // Float Random.Range includes both ends; elapsed time resets so the next countdown
            // starts from zero.
            _strikeCooldown = Random.Range(_strikeCooldownPair.Min, _strikeCooldownPair.Max);
        }
    }
}
