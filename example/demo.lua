-- The README's example: the jobs of the program run from Lua on the running app. Each file in
-- example/demo/ (in name order) adds a demo with Demo(name, fn); the demos run one after another,
-- each as a coroutine resumed once a frame, so Wait(frames) and WaitEvent(id) let the app run in
-- between. Events still reach the main script.
local demos = {}
Events = {}

local mainChannelEvent = OnChannelEvent
function OnChannelEvent(data)
    Events[data.eventID] = data
    mainChannelEvent(data)
end

local mainAppEvent = OnAppEvent
function OnAppEvent(json)
    local id = string.match(json, '"eID"%s*:%s*"([^"]*)"')
    if id then Events[id] = json end
    mainAppEvent(json)
end

-- Counts the panels closed, for the demos to wait on.
PanelsClosed = 0
local mainDestroyPanel = OnDestroyPanel
function OnDestroyPanel(panel)
    PanelsClosed = PanelsClosed + 1
    mainDestroyPanel(panel)
end

function Demo(name, fn)
    demos[#demos + 1] = { name = name, co = coroutine.create(fn) }
end

function Wait(frames)
    for i = 1, frames do coroutine.yield() end
end

-- Waits until the event arrives (or the frames run out) and gives it.
function WaitEvent(id, frames)
    for i = 1, frames or 300 do
        if Events[id] ~= nil then return Events[id] end
        coroutine.yield()
    end
    print("demo: no event " .. id)
end

function DemoUpdate()
    for _, demo in ipairs(demos) do
        if coroutine.status(demo.co) == "suspended" then
            local ok, err = coroutine.resume(demo.co)
            if not ok then print("demo " .. demo.name .. " failed: " .. tostring(err)) end
            return
        end
    end
end
