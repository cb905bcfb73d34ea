namespace StateNotifierForSns
{
    // KnowledgeBase info 
    class SandboxKbInfo
    {
        /// <summary>
        /// This is an empty placeholder that always renders &lt;KnowledgeBaseInfo/&gt;.
        /// </summary>
        public SandboxKbInfo()
        {
        }

        public void Update()
        {

        }

        public void CopyInfo(SandboxKbInfo info)
        {

        }

        public string ToXmlString()
        {
            string strKbInfo = "";

            strKbInfo += "<KnowledgeBaseInfo/>";

            return strKbInfo;
        }

        /// <summary>
        /// This returns false for every pair of instances.
        /// </summary>
        public static bool IsEqual(SandboxKbInfo kbInfo1, SandboxKbInfo kbInfo2)
        {
            return false;
        }
    }
}
