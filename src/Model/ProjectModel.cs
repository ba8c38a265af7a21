using System;

namespace ZBTools.Model
{
    /// <summary>
    /// Plain holder of one project's identity, paths and status; each property reads or writes its
    /// backing field directly, with no checks.
    /// </summary>
    public class ProjectModel{

        private string _guid;//主键

        private DateTime _createTime;

        private string _projectName;//项目名

        private string _projectPath;//项目地址

        private string _projectXmlPath;//项目文件地址

        private string _projectDir;//项目文件夹地址

        private string _tempDir;//临时文件夹地址

        private string _projectStatus;//项目状态

        /// <summary>
        /// The key is kept as a string with no format check, and it stays null until set, like
        /// every string property here.
        /// </summary>
        public string strGuid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        public DateTime CreateTime
        {
            // An unset CreateTime holds default(DateTime) rather than null, so that value cannot
            // be told apart from "never set".
            get { return _createTime; }
            set { _createTime = value; }
        }
        /// <summary>
        /// 项目名
        /// </summary>
        public string ProjectName
        {
            get { return _projectName; }
            set { _projectName = value; }
        }
        /// <summary>
        /// 项目路径
        /// </summary>
        public string ProjectPath
        {
            get { return _projectPath; }
            set { _projectPath = value; }
        }
        /// <summary>
        /// 项目文件地址
        /// </summary>
        public string ProjectXmlPath
        {
            // Nothing ties this path to ProjectDir, ProjectPath or TempDir, so setting one leaves
            // the others unchanged.
            get { return _projectXmlPath; }
            set { _projectXmlPath = value; }
        }
        /// <summary>
        /// 项目文件夹地址
        /// </summary>
        public string ProjectDir
        {
            get { return _projectDir; }
            set { _projectDir = value; }
        }
        /// <summary>
        /// 临时文件夹地址
        /// </summary>
        public string TempDir
        {
            get { return _tempDir; }
            set { _tempDir = value; }
        }
        /// <summary>
        /// 项目状态
        /// </summary>
        public string ProjectStatus
        {
            // Any string is accepted here, because no set of allowed status values is enforced.
            get { return _projectStatus; }
            set { _projectStatus = value; }
        }
    }
}
