<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:template match="product-details">
		<div class="product-details">
			<h2><xsl:value-of select="name"/></h2>
			<div class="price"><xsl:value-of select="price"/></div>
			<div class="description"><xsl:value-of select="short-description" disable-output-escaping="yes"/></div>
		</div>
	</xsl:template>
</xsl:stylesheet>
