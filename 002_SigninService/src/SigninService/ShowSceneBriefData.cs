/*
 * Carries a scene's integer ID and its name as a two-member data contract whose properties only
 * read and write their backing fields. With no Order set, the serializer writes SceneID before
 * SceneName because of alphabetical ordering.
 */
namespace SigninService
{
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    [DataContract]
    public class ShowSceneBriefData
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int sceneID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string sceneName;

        // Properties
        [DataMember]
        public int SceneID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.sceneID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.sceneID = value;
            }
        }

        /// <summary>
        /// SceneName starts as null and stays null when an incoming message omits it. Renaming the
        /// property changes the wire element name, because no Name is given.
        /// </summary>
        [DataMember]
        public string SceneName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.sceneName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.sceneName = value;
            }
        }
    }
}
