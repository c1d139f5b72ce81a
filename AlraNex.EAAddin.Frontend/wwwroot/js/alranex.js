// Browser side of the EA add-in frontend (067): clipboard, theme, file download and the
// dependency graph (the SVG from the packager in #diagram_viewer: g.component / g.package nodes
// with the element id, polyline edges).
window.AlraNex = window.AlraNex || {};

AlraNex.Main = {
    copyToClipboard: function (text) {
        if (navigator.clipboard && window.isSecureContext) {
            return navigator.clipboard.writeText(text);
        }
        var area = document.createElement("textarea");
        area.value = text;
        document.body.appendChild(area);
        area.select();
        document.execCommand("copy");
        area.remove();
    },
    changeToDarkMode: function (isDarkMode) {
        document.body.classList.toggle("dark-mode", !!isDarkMode);
    }
};

AlraNex.Dialogs = {
    jsSaveAsFile: function (fileName, base64) {
        var link = document.createElement("a");
        link.download = fileName;
        link.href = "data:application/octet-stream;base64," + base64;
        document.body.appendChild(link);
        link.click();
        link.remove();
    }
};

AlraNex.DependencyGraph = (function () {
    var dotNet = null, scale = 1, x = 0, y = 0, drag = null, moved = false;

    function svg() {
        var viewer = document.getElementById("diagram_viewer");
        return viewer ? viewer.querySelector("svg") : null;
    }

    function apply() {
        var s = svg();
        if (s) {
            s.style.transformOrigin = "0 0";
            s.style.transform = "translate(" + x + "px," + y + "px) scale(" + scale + ")";
        }
    }

    // The node whose box holds (or touches) a point given in SVG coordinates.
    function nodeAt(px, py) {
        var nodes = svg().querySelectorAll("g.component, g.package");
        for (var i = 0; i < nodes.length; i++) {
            var r = nodes[i].querySelector("rect");
            var rx = +r.getAttribute("x"), ry = +r.getAttribute("y");
            if (px >= rx - 3 && px <= rx + +r.getAttribute("width") + 3 && py >= ry - 3 && py <= ry + +r.getAttribute("height") + 3) {
                return nodes[i];
            }
        }
        return null;
    }

    function onClick(e) {
        if (!dotNet || moved || !e.target.closest || !e.target.closest("#diagram_viewer")) {
            return;
        }
        var ctrl = e.ctrlKey || e.metaKey;
        var node = e.target.closest("g.component, g.package");
        if (node) {
            dotNet.invokeMethodAsync(node.classList.contains("component") ? "ComponentClicked" : "EaPackageClicked", node.id, ctrl);
            return;
        }
        if (e.target.tagName === "polyline") {
            var points = e.target.getAttribute("points").trim().split(/\s+/);
            var first = points[0].split(","), last = points[points.length - 1].split(",");
            var source = nodeAt(+first[0], +first[1]), target = nodeAt(+last[0], +last[1]);
            if (source && target) {
                dotNet.invokeMethodAsync("EdgeClicked", source.id, target.id);
                return;
            }
        }
        dotNet.invokeMethodAsync("DiagramClicked");
    }

    function onWheel(e) {
        if (!svg() || !e.target.closest || !e.target.closest("#diagram_viewer")) {
            return;
        }
        e.preventDefault();
        scale = Math.min(5, Math.max(0.1, scale * (e.deltaY < 0 ? 1.1 : 1 / 1.1)));
        apply();
    }

    function onMouseDown(e) {
        if (e.button === 0 && e.target.closest && e.target.closest("#diagram_viewer")) {
            drag = { sx: e.clientX, sy: e.clientY, x: x, y: y };
            moved = false;
        }
    }

    function onMouseMove(e) {
        if (drag) {
            if (Math.abs(e.clientX - drag.sx) + Math.abs(e.clientY - drag.sy) > 3) {
                moved = true;
            }
            x = drag.x + e.clientX - drag.sx;
            y = drag.y + e.clientY - drag.sy;
            apply();
        }
    }

    return {
        init: function (dotNetReference) {
            if (!dotNet) {
                document.addEventListener("click", onClick);
                document.addEventListener("wheel", onWheel, { passive: false });
                document.addEventListener("mousedown", onMouseDown);
                document.addEventListener("mousemove", onMouseMove);
                document.addEventListener("mouseup", function () { drag = null; setTimeout(function () { moved = false; }); });
            }
            dotNet = dotNetReference;
            apply();
        },
        refresh: apply,
        resetView: function () {
            scale = 1;
            x = 0;
            y = 0;
            apply();
        }
    };
})();
