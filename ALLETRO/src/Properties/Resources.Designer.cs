// Kept by hand in step with Resources.resx (dotnet build does not regenerate it).
namespace ALLETRO.Properties
{
    public static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("ALLETRO.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string error
        {
            get
            {
                return ResourceManager.GetString("error", resourceCulture);
            }
        }

        public static byte[] must
        {
            get
            {
                return (byte[])ResourceManager.GetObject("must", resourceCulture);
            }
        }

        public static byte[] tdps
        {
            get
            {
                return (byte[])ResourceManager.GetObject("tdps", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap _123
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("123", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap hgwspzcjd
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("hgwspzcjd", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap logo_tm
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("logo_tm", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap sbcxf1
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("sbcxf1", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 个人中心
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("个人中心", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 个人中心1
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("个人中心1", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 发现之旅
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("发现之旅", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 发现之旅1
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("发现之旅1", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 取消1
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("取消1", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 在线帮助
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("在线帮助", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 在线帮助1
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("在线帮助1", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 在线报表查询
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("在线报表查询", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 在线报表查询1
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("在线报表查询1", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 导入数据
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("导入数据", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 我是会员
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("我是会员", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 我是会员1
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("我是会员1", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 我的企业
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("我的企业", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 我的企业1
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("我的企业1", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 我的客服
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("我的客服", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 我的客服1
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("我的客服1", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 我的首页
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("我的首页", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 我的首页1
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("我的首页1", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 批量报送
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("批量报送", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 批量报送1
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("批量报送1", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 数据导入
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("数据导入", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 新增记录
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("新增记录", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 新增记录1
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("新增记录1", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 本地报表查询1
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("本地报表查询1", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 本地报表查询11
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("本地报表查询11", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 登录
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("登录", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 确定
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("确定", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 获取稽核结果
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("获取稽核结果", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 获取稽核结果1
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("获取稽核结果1", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 财税专家启动页
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("财税专家启动页", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 财税帮帮
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("财税帮帮", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap 财税帮帮1
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("财税帮帮1", resourceCulture);
            }
        }
    }
}
