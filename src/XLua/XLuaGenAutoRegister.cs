/*
 * Hands each new Lua environment a registration callback for every wrapped type, and supplies push
 * helpers that wrappers call for two value types. LuaService.Initialize calls Register right after
 * creating a LuaEnv. It first disposes any earlier environment, so the registrations are made
 * again for each new one.
 */
using System;
using XLua.CSObjectWrap;

namespace XLua
{
    /// <summary>
    /// The generated glue: hands each wrapper's registration to the Lua environment (run the first time
    /// Lua needs the type), and the pushers the wrappers call for value types.
    /// </summary>
    public static class XLuaGenAutoRegister
    {
        public static void Register(LuaEnv luaEnv)
        {
            // The translator belongs to this environment alone, so registrations made here end
            // when LuaService disposes it.
            ObjectTranslator translator = luaEnv.translator;
            // Each line pairs a type with its wrapper's registration method; a type left out here
            // is not handed a generated wrapper by this method.
            translator.DelayWrapLoader(typeof(ActorEventConfig), ActorEventConfigWrap.__Register);
            translator.DelayWrapLoader(typeof(ApolloShareEventData), ApolloShareEventDataWrap.__Register);
            translator.DelayWrapLoader(typeof(ApolloSwitchUserData), ApolloSwitchUserDataWrap.__Register);
            translator.DelayWrapLoader(typeof(ApolloUpdateData), ApolloUpdateDataWrap.__Register);
            translator.DelayWrapLoader(typeof(ApolloUpdateErrorData), ApolloUpdateErrorDataWrap.__Register);
            translator.DelayWrapLoader(typeof(ApolloUpdateProgressData), ApolloUpdateProgressDataWrap.__Register);
            translator.DelayWrapLoader(typeof(ApolloWakeUpFriendRoomData), ApolloWakeUpFriendRoomDataWrap.__Register);
            translator.DelayWrapLoader(typeof(AudioInstance), AudioInstanceWrap.__Register);
            translator.DelayWrapLoader(typeof(AudioService), AudioServiceWrap.__Register);
            // A nested type gets its own wrapper, named by joining the outer and inner type names,
            // as EnvManager.EnvType does here.
            translator.DelayWrapLoader(typeof(EnvManager.EnvType), EnvManagerEnvTypeWrap.__Register);
            translator.DelayWrapLoader(typeof(NSDKService), NSDKServiceWrap.__Register);
            translator.DelayWrapLoader(typeof(PanelConfig), PanelConfigWrap.__Register);
            translator.DelayWrapLoader(typeof(PanelInstance), PanelInstanceWrap.__Register);
            translator.DelayWrapLoader(typeof(PanelService), PanelServiceWrap.__Register);
            translator.DelayWrapLoader(typeof(PanelWidgetConfig), PanelWidgetConfigWrap.__Register);
            translator.DelayWrapLoader(typeof(UIButtonColor), UIButtonColorWrap.__Register);
            translator.DelayWrapLoader(typeof(UIToggle), UIToggleWrap.__Register);
            translator.DelayWrapLoader(typeof(UnityExt), UnityExtWrap.__Register);
        }
    }
}

namespace XLua
{
    /// <summary>
    /// The pushers for value types that the wrappers call on the translator.
    /// </summary>
    public static class ObjectTranslatorPushers
    {
        /// <summary>
        /// These are extension methods, so a wrapper calls them as
        /// translator.PushEnvManagerEnvType(L, value); each one only forwards the value to the
        /// translator's Push.
        /// </summary>
        public static void PushEnvManagerEnvType(this ObjectTranslator translator, System.IntPtr L, EnvManager.EnvType value)
        {
            translator.Push(L, value);
        }

        public static void PushUnityEngineColor(this ObjectTranslator translator, System.IntPtr L, UnityEngine.Color value)
        {
            translator.Push(L, value);
        }
    }
}
