/*
 * Callback through which the client logic pushes UI messages with an untyped data payload.
 */
using System;
using Evrinia.K12EM.Model;

namespace Evrinia.SimpleVC.Model {
    public interface IUIModule {
        void UIMessageHandler(Message_UI message, Object data);
    }
}
