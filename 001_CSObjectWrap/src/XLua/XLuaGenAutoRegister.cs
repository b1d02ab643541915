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
            ObjectTranslator translator = luaEnv.translator;
            translator.DelayWrapLoader(typeof(ActorEventConfig), ActorEventConfigWrap.__Register);
            translator.DelayWrapLoader(typeof(ApolloShareEventData), ApolloShareEventDataWrap.__Register);
            translator.DelayWrapLoader(typeof(ApolloSwitchUserData), ApolloSwitchUserDataWrap.__Register);
            translator.DelayWrapLoader(typeof(ApolloUpdateData), ApolloUpdateDataWrap.__Register);
            translator.DelayWrapLoader(typeof(ApolloUpdateErrorData), ApolloUpdateErrorDataWrap.__Register);
            translator.DelayWrapLoader(typeof(ApolloUpdateProgressData), ApolloUpdateProgressDataWrap.__Register);
            translator.DelayWrapLoader(typeof(ApolloWakeUpFriendRoomData), ApolloWakeUpFriendRoomDataWrap.__Register);
            translator.DelayWrapLoader(typeof(AudioInstance), AudioInstanceWrap.__Register);
            translator.DelayWrapLoader(typeof(AudioService), AudioServiceWrap.__Register);
        }
    }
}
