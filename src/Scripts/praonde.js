// PraOnde client script: the functions that the pages' code-behind queues or names.

// Default.aspx: fits IFrame1 to the height of the page it shows (same origin).
function resizeIframe() {
    var frame = document.getElementById('IFrame1');
    if (!frame) return;
    var height = 400;
    try {
        var body = frame.contentWindow.document.body;
        if (body) height = Math.max(height, body.scrollHeight + 30);
    } catch (e) { }
    frame.style.height = height + 'px';
}

// Data pages, after each postback: lets the start page fit the frame again.
function InitializeClient() {
    try {
        if (window.parent && window.parent !== window && window.parent.resizeIframe)
            window.parent.resizeIframe();
    } catch (e) { }
}

// True when the mask is made of 9s only (digits only).
function isDigitMask(mask) {
    return !!mask && /^9+$/.test(mask);
}

// Blocks the submit (and __doPostBack, which calls form.onsubmit) while a digits-only box
// holds anything else.
function RegisterClientValidateScript() {
    var form = document.forms[0];
    if (!form || form.praondeValidate) return;
    form.praondeValidate = true;
    var previous = form.onsubmit;
    form.onsubmit = function (e) {
        var inputs = form.getElementsByTagName('input');
        for (var i = 0; i < inputs.length; i++) {
            var box = inputs[i];
            if (box.disabled || box.readOnly) continue;
            if (isDigitMask(box.getAttribute('mask')) && !/^\d*$/.test(box.value)) {
                alert('O campo aceita apenas n\u00fameros.');
                try { box.focus(); } catch (ex) { }
                return false;
            }
        }
        return previous ? previous.call(form, e) : true;
    };
}

// Removes from the box what its mask doesn't allow.
function stripToMask(box) {
    if (!box || !isDigitMask(box.getAttribute('mask'))) return;
    var value = box.value.replace(/\D/g, '');
    if (box.maxLength > 0) value = value.substring(0, box.maxLength);
    if (value !== box.value) box.value = value;
}

// onblur of the grid's masked editors, called without arguments.
function OnMaskBlur(e) {
    var ev = e || window.event;
    var box = ev ? (ev.target || ev.srcElement) : null;
    stripToMask(box);
}

// onkeypress of a masked box: a mask of 9s lets digits through, and control keys.
function MaskKeyPress(e, box) {
    e = e || window.event;
    if (!box || !isDigitMask(box.getAttribute('mask'))) return true;
    if (e.ctrlKey || e.metaKey || e.altKey) return true;
    if (typeof e.key === 'string' && e.key.length > 0) {
        if (e.key.length > 1) return true;          // Enter, Tab, arrows...
        return /^\d$/.test(e.key);
    }
    var code = e.charCode != null ? e.charCode : (e.which || e.keyCode);
    if (!code || code < 32) return true;
    return code >= 48 && code <= 57;
}

// onkeydown: Enter moves the focus to the next field of the form.
function TabOnEnter(e, box) {
    e = e || window.event;
    if (e.key !== 'Enter' && e.keyCode !== 13) return true;
    var form = box.form || document.forms[0];
    if (form) {
        var elements = form.elements, found = false;
        for (var i = 0; i < elements.length; i++) {
            var el = elements[i];
            if (el === box) { found = true; continue; }
            if (!found || el.disabled || el.type === 'hidden') continue;
            if (!/^(INPUT|SELECT|TEXTAREA|BUTTON)$/.test(el.tagName)) continue;
            if (!(el.offsetWidth || el.offsetHeight || el.getClientRects().length)) continue;
            el.focus();
            break;
        }
    }
    if (e.preventDefault) e.preventDefault();
    return false;
}

// Default.aspx toolbar: posts the command to the page in the frame, or logs off.
function OnToolbarClick(command) {
    if (command === 'Logoff') {
        Logoff();
        return false;
    }
    var frame = document.getElementById('IFrame1');
    var w = frame ? frame.contentWindow : null;
    if (w && w.__doPostBack) w.__doPostBack('__COMMAND', command);
    return false;
}

// Default.aspx: the LOGOFF postback that Default.aspx.cs handles.
function Logoff() {
    __doPostBack('LOGOFF', '');
}
