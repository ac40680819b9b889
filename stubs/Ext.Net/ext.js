/* Stand-in for Ext.Net 1.x's client side, written for this project. Protocol: see Core.cs. */
var Ext = { encode: function (o) { return JSON.stringify(o); }, decode: function (s) { return JSON.parse(s); }, net: {} };
var DirectMethod = Ext.net.DirectMethods = {};
(function (N, d) {
    var each = function (list, f) { Array.prototype.forEach.call(list, f); };
    function field(n) { return d.getElementsByName(n)[0]; }
    function str(v) { return v == null ? '' : typeof v == 'object' ? JSON.stringify(v) : String(v); }
    function up(el, cls) {
        while (el && el.nodeType == 1 && (' ' + el.className + ' ').indexOf(' ' + cls + ' ') < 0) el = el.parentNode;
        return el && el.nodeType == 1 ? el : null;
    }
    function run(el, attr, self) { var c = el.getAttribute(attr); if (c) new Function(c).call(self); }
    function load(el) { each(el.querySelectorAll('iframe[data-src]'), function (f) { if (!f.getAttribute('src')) f.src = f.getAttribute('data-src'); }); }
    function rows(el, selectedOnly) {
        var r = [];
        each(el.querySelectorAll('.x-rec'), function (x) {
            if (selectedOnly && !/x-sel/.test(x.className)) return;
            var o = JSON.parse(x.getAttribute('data-r'));
            each(x.querySelectorAll('input[data-f]'), function (i) { o[i.getAttribute('data-f')] = i.value; });
            r.push(o);
        });
        return r;
    }

    N.submit = function (ev, method, args, params) {
        var p = {}, k;
        for (k in params) p[k] = str(params[k]);
        field('__ExtEvent').value = ev;
        field('__ExtMethod').value = method;
        field('__ExtArgs').value = JSON.stringify(args);
        field('__ExtParams').value = JSON.stringify(p);
        field('__ExtEvent').form.submit();
        return false;
    };
    N.clear = function () { each(['__ExtEvent', '__ExtMethod', '__ExtArgs', '__ExtParams'], function (n) { field(n).value = ''; }); };
    N.fire = function (ev, params) { return N.submit(ev, '', [], params || {}); };
    N.methods = function (names) {
        each(names, function (n) {
            DirectMethod[n] = function () {
                var a = Array.prototype.slice.call(arguments), last = a[a.length - 1];
                if (last && typeof last == 'object' && !(last instanceof Array)) a.pop();
                return N.submit('', n, a.map(str), {});
            };
        });
    };
    N.rec = function (el) {
        el = up(el, 'x-rec');
        return el ? { id: el.getAttribute('data-id'), data: JSON.parse(el.getAttribute('data-r')) } : {};
    };
    N.mark = function (cb) { var r = up(cb, 'x-rec'); r.className = cb.checked ? 'x-rec x-sel' : 'x-rec'; };
    N.row = function (tr, single) {
        var cb = tr.querySelector('input[type=checkbox]');
        if (single) each(tr.parentNode.querySelectorAll('.x-rec input[type=checkbox]'), function (c) { c.checked = false; N.mark(c); });
        cb.checked = single || !cb.checked;
        N.mark(cb);
    };
    N.pick = function (el) {
        each(el.parentNode.children, function (x) { x.className = 'x-rec'; });
        el.className = 'x-rec x-sel';
    };
    N.tab = function (a, i) { Ext.getCmp(up(a, 'x-tabpanel').id).setActiveTab(i); return false; };
    N.msg = function (b) { d.getElementById('ext-msg').style.display = 'none'; run(b, 'data-h'); };
    N.task = function (code, ms, now) {
        var f = new Function(code);
        if (now) setTimeout(f, 0);
        setInterval(function () {
            var open = false;
            each(d.querySelectorAll('.x-window'), function (w) { open = open || w.style.display != 'none'; });
            if (!open) f();
        }, ms);
    };

    Ext.getCmp = function (id) {
        var el = d.getElementById(id);
        if (!el) return null;
        var input = function () { return /^(INPUT|SELECT|TEXTAREA)$/.test(el.tagName) ? el : el.querySelector('input[name],select,textarea'); };
        var vis = function (v) { var h = el.querySelector('input.x-vis'); if (h && h.parentNode.parentNode == el) h.value = v; };
        var tabs = function () { return el.querySelector('.x-tabs'); };
        var c = {
            id: id, el: el,
            show: function () { el.style.display = ''; vis('1'); load(el); return c; },
            hide: function () {
                if (el.style.display != 'none') { el.style.display = 'none'; vis('0'); run(el, 'data-hide', c); }
                return c;
            },
            showAt: function (xy) { el.style.left = xy[0] + 'px'; el.style.top = xy[1] + 'px'; return c.show(); },
            getValue: function () { var i = input(); return i ? i.value : ''; },
            setValue: function (v) { var i = input(); if (i) i.value = v; return c; },
            reload: function () { run(el, 'data-reload', c); },
            loadContent: function (u) { var b = el.querySelector('.x-body'), f = b.querySelector('iframe.x-frame'); if (!f) { f = d.createElement('iframe'); f.className = 'x-frame'; b.appendChild(f); } f.src = u.url || u; return c.show(); },
            getRowsValues: function (o) { return rows(el, o && o.selectedOnly); },
            getSelectedRecords: function () { return rows(el, true); },
            getComponent: function (tid) { var t = d.getElementById(tid); return t && tabs().contains(t) ? Ext.getCmp(tid) : null; },
            setActiveTab: function (t) {
                var box = tabs(), e = typeof t == 'number' ? box.children[t] : t.nodeType ? t : t.el || d.getElementById(t), i;
                while (e.parentNode != box) e = e.parentNode;
                i = Array.prototype.indexOf.call(box.children, e);
                each(box.children, function (x, k) { x.style.display = k == i ? '' : 'none'; });
                each(el.querySelector('.x-strip').children, function (x, k) { x.className = k == i ? 'x-on' : ''; });
                el.querySelector('input.x-ati').value = i;
                load(e);
                run(el, 'data-tabchange', c);
                return c;
            },
            add: function (cfg) {
                var box = tabs(), a = d.createElement('a'), b = d.createElement('div'), f, u = cfg.autoLoad && (cfg.autoLoad.url || cfg.autoLoad);
                a.href = '#';
                a.innerHTML = cfg.title || '';
                a.onclick = function () { c.setActiveTab(b); return false; };
                b.id = cfg.id;
                b.style.display = 'none';
                if (u) { f = d.createElement('iframe'); f.className = 'x-frame'; f.setAttribute('data-src', u); b.appendChild(f); } else b.innerHTML = cfg.html || '';
                el.querySelector('.x-strip').appendChild(a);
                box.appendChild(b);
                return Ext.getCmp(cfg.id);
            }
        };
        c.getItem = c.getComponent;
        return c;
    };

    var css = d.createElement('style');
    css.appendChild(d.createTextNode(
        '.x-window{position:fixed;left:50%;top:50%;transform:translate(-50%,-50%);background:#fff;border:1px solid #99bbe8;z-index:9000;box-shadow:0 2px 8px #888;min-width:240px}' +
        '.x-title{background:#dfe8f6;padding:3px 6px;font-weight:bold}.x-close{float:right;text-decoration:none}' +
        '.x-frame{border:0;width:100%;height:100%;min-height:420px}.x-window .x-body{height:calc(100% - 24px)}' +
        '.x-toolbar .x-body>*,.x-cols>.x-body>*,.x-bar>*{display:inline-block;vertical-align:middle;margin:2px}' +
        '.x-field{margin:3px}.x-field label{display:inline-block;min-width:80px}' +
        '.x-grid-t{border-collapse:collapse;width:100%}.x-grid-t td,.x-grid-t th{border:1px solid #ccd;padding:2px 4px}' +
        '.x-sel{background:#dfe8f6}.x-dataview .x-rec{display:inline-block;margin:4px;cursor:pointer}' +
        '.x-strip a{display:inline-block;padding:3px 8px;border:1px solid #99bbe8;margin-right:2px}.x-strip a.x-on{background:#dfe8f6}' +
        '.x-msg{position:fixed;left:50%;top:30%;transform:translateX(-50%);background:#fff;border:1px solid #99bbe8;padding:8px;z-index:9999}' +
        '.x-menu{position:absolute;background:#fff;border:1px solid #99bbe8;z-index:9500}.x-menu a{display:block;padding:2px 8px}' +
        '.x-desktop{background:#3a6ea5;min-height:80vh}.x-shortcut{display:inline-block;margin:10px;vertical-align:top}.x-taskbar{position:fixed;bottom:0;left:0;right:0;background:#dfe8f6;padding:4px}'));
    (d.head || d.documentElement).appendChild(css);
})(Ext.net, document);
