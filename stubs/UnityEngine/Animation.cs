// Stand-in for the Unity engine (Animator, Animation): keeps parameters and the current state; nothing is animated.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

    public class AnimationClip : Object
    {
        /// <summary>
        /// This is a settable field here, while Unity's AnimationClip.length is read-only.
        /// </summary>
        public float length;
    }

    public struct AnimatorStateInfo
    {
        internal string stateName;
        public float normalizedTime, speed;
        public int fullPathHash { get { return Animator.StringToHash(stateName ?? ""); } }
        public int shortNameHash { get { return fullPathHash; } }
        public bool IsName(string name) { return stateName != null && (stateName == name || stateName.EndsWith("." + name)); }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        Dictionary<AvatarIKGoal, Vector3> ikPositions = new Dictionary<AvatarIKGoal, Vector3>();
        Dictionary<AvatarIKGoal, Quaternion> ikRotations = new Dictionary<AvatarIKGoal, Quaternion>();
        Dictionary<AvatarIKGoal, float> ikWeights = new Dictionary<AvatarIKGoal, float>();
        string state;

        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = (int)2166136261;
                foreach (char c in name) h = (h ^ c) * 16777619;
                return h;
            }
        }

        T Get<T>(string name) { object v; return parameters.TryGetValue(name, out v) && v is T ? (T)v : default(T); }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return Get<bool>(name); }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return Get<float>(name); }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return Get<int>(name); }
        /// <summary>
        /// The trigger stays true until ResetTrigger, because no transition consumes it as one does
        /// in Unity.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters[name] = false; }

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) { state = stateName; }
        /// <summary>
        /// The state changes at once, with no blend over transitionDuration as in Unity; layer and
        /// normalizedTime are ignored.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration, int layer = -1, float normalizedTime = 0f) { state = stateName; }
        /// <summary>
        /// normalizedTime is always 0 here, because no state advances.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { stateName = state, speed = speed }; }

        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { ikPositions[goal] = goalPosition; }
        public Vector3 GetIKPosition(AvatarIKGoal goal) { Vector3 v; ikPositions.TryGetValue(goal, out v); return v; }
        public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { ikRotations[goal] = goalRotation; }
        public Quaternion GetIKRotation(AvatarIKGoal goal) { Quaternion q; return ikRotations.TryGetValue(goal, out q) ? q : Quaternion.identity; }
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) { ikWeights[goal] = value; }
        public float GetIKPositionWeight(AvatarIKGoal goal) { float w; ikWeights.TryGetValue(goal, out w); return w; }
    }

    public class AnimationState
    {
        public AnimationClip clip;
        public string name;
        public float speed = 1f, time;
        public bool enabled;
    }

    public class Animation : Behaviour, IEnumerable
    {
        public AnimationClip clip;
        List<AnimationState> states = new List<AnimationState>();

        public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
        public void AddClip(AnimationClip clip, string newName)
        {
            states = states.FindAll(s => s.name != newName);
            states.Add(new AnimationState { clip = clip, name = newName });
        }
        public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string animation)
        {
            if (this[animation] == null && clip != null && clip.name == animation) AddClip(clip, animation);
            var s = this[animation];
            if (s == null) return false;
            Stop();
            // Time never advances, so the state stays enabled and isPlaying stays true until Stop,
            // even where Unity would end a non-looping clip.
            s.enabled = true; s.time = 0f;
            return true;
        }
        public bool isPlaying { get { return states.Exists(s => s.enabled); } }
        public void Stop() { foreach (var s in states) s.enabled = false; }
    }
}
